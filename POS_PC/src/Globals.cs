/*
 * Keeps the PC's communication settings in static properties backed by one shared private
 * TCP_Port_Class instance. Read timeout and port number pass straight through, while the listen
 * timeout is re-read from a file named Config beside the running assembly.
 */
using System;

namespace POS_PC
{
    public static class Globals
    {
        public static int POSPC_TCPCOMMU_SocketRecTimeout
        {
            get => TCP_PORT.ReadTimeout;

            set => TCP_PORT.ReadTimeout = value;
        }

        public static string POSPC_TCPCOMMU_SocketPortNumebr
        {
            get => TCP_PORT.PortNumber;

            set => TCP_PORT.PortNumber = value;
        }

        public static int POSPC_TCPCOMMU_SocketListenTimeout
        {
            get => SetTimeOut();
            // Assigning re-reads Config, so the stored value comes from the file.
            set => TCP_PORT.ListenTimeout = SetTimeOut();
        }

        /// <summary>
        /// Takes the first line containing "SocketListenTimeout = " and parses the characters after
        /// its 22-character length, so "SocketListenTimeout = 5000" yields 5000.
        /// </summary>
        public static int SetTimeOut()
        {
            string startupPath = "";
            startupPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var folder = new System.IO.FileInfo(startupPath);
            var configPath = folder.FullName;
            // Ensures a separator before appending the file name.
            if (!configPath.EndsWith(@"\"))
                configPath = configPath + '\\';

            try
            {
                var input = System.IO.File.ReadAllLines(configPath + "Config");
                foreach (var line in input)
                {
                    if (line.Contains("SocketListenTimeout = "))
                    {
                        TCP_PORT.ListenTimeout = Convert.ToInt32(line.Substring("SocketListenTimeout = ".Length));
                        return TCP_PORT.ListenTimeout;
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing file or unparsable number falls back to 20000 milliseconds.
                TCP_PORT.ListenTimeout = 20 * 1000;
                return TCP_PORT.ListenTimeout;
            }
            // Without a matching line the stored value stays, 0 initially.
            return TCP_PORT.ListenTimeout;
        }

        public static string POSPC_CommunicationType = "SERIAL";

        private static TCP_Port_Class TCP_PORT = new TCP_Port_Class();

        private class TCP_Port_Class
        {
            public int ReadTimeout = 180 * 1000;
            public string PortNumber = "";
            public int ListenTimeout = 0;
        }
    }
}
