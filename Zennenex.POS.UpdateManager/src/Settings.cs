/*
 * Static settings shared by the whole process. MainAssemblyPath and ConnectionString must be set
 * before the derived paths, the version or any repository are used.
 */
using System;
using System.IO;
using System.Reflection;

namespace Zennenex.POS.UpdateManager
{
    public class Settings
    {
        private static string _mainAssemblyVersion = "";
        public static string MainAssemblyPath { get; set; }

        public static string MainAssemblyVersion
        {
            get
            {
                // The version is read from the assembly metadata on first access and cached.
                // Changing MainAssemblyPath afterwards does not refresh it.
                if (string.IsNullOrEmpty(_mainAssemblyVersion))
                {
                    _mainAssemblyVersion = AssemblyName.GetAssemblyName(MainAssemblyPath).Version.ToString();
                }
                return _mainAssemblyVersion;
            }
        }

        public static string ConfigFilePath
        {
            get
            {
                // Example: a path ending in X.exe yields X.exe.config.
                return MainAssemblyPath + ".config";
            }
        }

        public static string ConnectionString { get; set; }

        public static string MainAssemblyFolderPath
        {
            get
            {
                FileInfo fileInfo = new FileInfo(MainAssemblyPath);
                return fileInfo.Directory.FullName;
            }
        }

        public static int? CurrentUserId { get; set; }
    }
}
