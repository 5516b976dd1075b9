/*
 * Static helpers that keep a folder under the user's application data and append timestamped lines
 * to a log file in it. They also join exception messages, hold a shared fa-IR culture and parse
 * strings to int leniently.
 */
namespace Garnono.Common
{
    using System;
    using System.Globalization;
    using System.IO;

    public static class HelperClass
    {
        public const string FOLDER_NAME = "ZennenexGarnono";

        public static void CheckAppDataFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FOLDER_NAME);
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
        }

        public static void Log(string text)
        {
            // StreamWriter does not create missing folders, so the folder is ensured on every
            // call.
            HelperClass.CheckAppDataFolder();
            StreamWriter writer = new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FOLDER_NAME, "zennenex_garnono.log"), true);
            writer.WriteLine(DateTime.Now.ToString() + "\t" + text);
            writer.Close();
        }

        /// <summary>
        /// Reads at most three levels, one per line: the message, its inner exception's message and
        /// that one's inner message. Deeper causes are left out.
        /// </summary>
        public static string FetchMessages(this Exception ex)
        {
            string txt = ex.Message;
            if (ex.InnerException != null)
            {
                txt += string.Format("\n{0}", ex.InnerException.Message);
                if (ex.InnerException.InnerException != null)
                    txt += string.Format("\n{0}", ex.InnerException.InnerException.Message);
            }

            return txt;
        }
        public static CultureInfo faIR = new CultureInfo("fa-IR");
        public static int ToInt(this string value)
        {
            int x;
            // Unparseable, null or empty text gives 0, which cannot be told apart from a real 0.
            if (!int.TryParse(value, out x))
                return 0;

            return x;
        }
    }
}
