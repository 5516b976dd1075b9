using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;

namespace UsefulClassLibrary
{
	/// <summary>
	/// برای مدیریت تنظیمات برنامه در فایل تنظیمات آن استفاده می شود
	/// </summary>
	public class ApplicationSetting
	{

        //----------------------------------------------------
        /// <summary>
        /// خواندن یک مقدار تنظيمات از فایل تنظیمات مرتبط با برنامه
        /// کاملا در سيستم هاي دات نت 1 و 2 قابل استفاده است
        /// </summary>
        /// <param name="Param">نام پارامتر</param>
        /// <returns>
        /// مقدار پارامتر در فایل تنظیمات برنامه
        /// اگر پارامتر مورد نظر پیدا نشد مقدار
        /// "ParmNotSet"
        /// بازگردانی می شود
        /// </returns>
        public static string
        GetConfigParamFromXml(
            string
            Param
            )
        {
            // بازیابی نام فایل تنظیمات برنامه اصلی از روی کد اسمبلی
            Assembly
                AsmblyInfo =
                    Assembly.GetCallingAssembly()
                ;
            // The file is the calling assembly's path plus ".config", so C:\App\Tool.exe gives
            // C:\App\Tool.exe.config. When a library calls this, its own file is used, not the
            // application's.
            FileInfo
                AppConfigFile =
                    new FileInfo(
                        string.Format(
                    "{0}.config"
                            , AsmblyInfo.Location
                            )
                        )
                ;
            if (AppConfigFile.Exists == false)
            {
                throw new
                    Exception(
                    AppConfigFile.FullName
                    + @" فايل تنظيمات پيدا نشد"
                    )
                    ;
            }
            // بازیابی محتوای فايل تنظيمات برنامه و قرار دادن در یک ایکس ام ال
            XmlDocument
                AppSettingsXml =
                    new
                        XmlDocument();
            // External DTDs and entities are not resolved while loading.
            AppSettingsXml.XmlResolver = null;
            AppSettingsXml.PreserveWhitespace = true;
            AppSettingsXml.Load(
                AppConfigFile.FullName
                );
            // A file without a configuration or appSettings element makes this loop throw
            // NullReferenceException.
            foreach (XmlNode
                Param1 in
                AppSettingsXml["configuration"]["appSettings"]
                )
            {
                // Whitespace, comment, clear and remove nodes are skipped. Keys compare
                // case-sensitively, and the first matching add wins.
                if (Param1.Name == "add")
                    if (
                        Param1.Attributes.GetNamedItem("key").Value
                        == Param
                        )
                        return
                            Param1.Attributes.GetNamedItem("value").Value.ToString();
            }

            // A setting whose value is "ParmNotSet" looks the same as a missing one.
            return "ParmNotSet";

        }


        //----------------------------------------------------
        /// <summary>
        /// خواندن یک مقدار تنظیمات از فایل تنظیمات مرتبط با برنامه
        ///کاملا در سيستم هاي دات نت 1 و 2 قابل استفاده است
        /// </summary>
        /// <param name="Param">نام پارامتر</param>
        /// <returns>مقدار داده شده به پارامتر در تنظیمات برنامه
        /// اگر پارامتر مورد نظر پیدا نشد مقدار
        /// "ParmNotSet"      
        /// بازگردانی می شود
        /// </returns>
        public static string
        GetConfigParam(
            string
            Param
            )
        {
            // This reads the configuration the runtime loaded for the application, not the file
            // found by the other methods.
            AppSettingsReader
                CongReader =
                    new AppSettingsReader();

            string
                ReturnValue = "";
            try
            {
                ReturnValue =
                    (string)CongReader.GetValue(Param, typeof(string));
            }
            catch (InvalidOperationException)
            {
                // A missing key makes GetValue throw InvalidOperationException, which becomes the
                // marker.
                return "ParmNotSet";
            }
            // A null value is returned as an empty string, never as null.
            if (ReturnValue == null)
                return "";
            else
                return ReturnValue;
        }
        //----------------------------------------------------
        /// <summary>
        /// محل جاری قرار گرفتن فایل های برنامه. این پارامتر در بسیاری از مواقع مورد استفاده قرار می گیرد
        /// کاملا در سيستم هاي دات نت 1 و 2 قابل استفاده است
        /// </summary>
        /// <returns>آدرس محل استقرار فایل های برنامه را برمی گرداند</returns>
        public static string
        GetRunningPath()
        {
            Assembly
                AsmblyInfo =
                    Assembly.GetCallingAssembly();
            FileInfo
                AppConfigFile =
                    new FileInfo(
                        string.Format(
                    "{0}.config"
                            , AsmblyInfo.Location
                            )
                        )
                ;
            // Only the folder is used, so the config file need not exist.
            return AppConfigFile.DirectoryName;
        }
        //------------------------------------------------------
        //------------------------------------------------------
        /// <summary>
        /// نوشتن یک مقدار تنظیمات در فایل تنظیمات مرتبط با برنامه
        /// فایل تنظیمات باید در مسیر فایل برنامه و با نام فایل برنامه به همراه پسوند
        /// .config
        /// باشد
        /// کاملا در سيستم هاي دات نت 1 و 2 قابل استفاده است
        /// </summary>
        /// <param name="Param">نام پارامتر</param>
        /// <param name="Value">مقدار پارامتر</param>
        public static void
        SetConfigParam(
            string
            Param,
            string
            Value
            )
        {
            // بازیابی نام فایل تنظیمات برنامه اصلی از روی کد اسمبلی
            Assembly
                AsmblyInfo =
                    Assembly.GetCallingAssembly();
            FileInfo
                AppConfigFile =
                    new FileInfo(
                        string.Format(
                    "{0}.config"
                            , AsmblyInfo.Location
                            )
                        )
                ;
            if (AppConfigFile.Exists == false)
            {
                throw new
                    Exception(
                    AppConfigFile.FullName
                    + @" فايل تنظيمات پيدا نشد"
                    )
                    ;
            }
            // بازیابی محتوای فايل تنظيمات برنامه و قرار دادن در یک ایکس ام ال
            XmlDocument
                AppSettingsXml =
                    new
                        XmlDocument();
            AppSettingsXml.XmlResolver = null;
            // Keeping whitespace lets Save write back the file's original layout.
            AppSettingsXml.PreserveWhitespace = true;
            AppSettingsXml.Load(
                AppConfigFile.FullName
                );
            foreach (XmlNode
                Param1 in
                AppSettingsXml["configuration"]["appSettings"]
                )
            {
                // Every add with a matching key is updated. A key that is not present is not
                // created, and the file is still rewritten.
                if (Param1.Name == "add")
                    if (
                        Param1.Attributes.GetNamedItem("key").Value
                        == Param
                        )
                    {
                        Param1.Attributes.GetNamedItem("value").Value =
                            Value;
                    }
            }
            // Settings GetConfigParam already read in this process are not refreshed by this save.
            AppSettingsXml.Save(
                AppConfigFile.FullName
                );
        }


	}
}
