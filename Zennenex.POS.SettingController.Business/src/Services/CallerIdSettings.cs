using Zennenex.POS.SettingController.Business;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;

namespace Zennenex.POS.SettingController.Business.Services
{
    public static class CallerIdSettings
    {
        public enum CallerIdDisplayModeType
        {
            AutoListView,
            AutoButtons,
            Log100,
            LineArchive
        }

        private static bool _callerIdIsActive = false;
        private static bool _callerIdIsPresent = false;
        private static int _callerIdActiveDeviceType = 0;
        private static int _callerIdExtraRecord = 2;
        private static bool _callerIdVoipIsActive = false;
        private static string _callerIdVoipUsername = "";
        private static string _callerIdVoipPassword = "";
        /// <summary>
        /// These initializers apply only until LoadSettings runs, which uses its own defaults; for
        /// example, the server becomes an empty string when its key is missing.
        /// </summary>
        private static string _callerIdVoipServer = "192.168.1.0";
        private static int _callerIdVoipPort = 5060;
        public static CallerIdDisplayModeType CallerIdDisplayMode { get; set; } = CallerIdDisplayModeType.AutoButtons;
        /// <summary>
        /// Persisted form of the active-lines map; _activeLinesDictionary is its parsed copy, and
        /// SetCallerIdActiveLine replaces both together.
        /// </summary>
        private static string _callerIdActiveLinesString;
        private static Dictionary<int, bool[]> _activeLinesDictionary;

        public static void LoadSettings()
        {
            // The string must be read first because getCallerIdDictionary parses this field rather
            // than taking an argument.
            _callerIdActiveLinesString = ConfigFileUtility.GetStringValue("CallerIdActiveLines", "");
            _activeLinesDictionary = getCallerIdDictionary();
            _callerIdIsActive = ConfigFileUtility.GetBoolValue("CallerIdIsActive", false);
            _callerIdIsPresent = ConfigFileUtility.GetBoolValue("CallerIdIsPresent", false);
            _callerIdActiveDeviceType = SettingTableUtility.GetIntValue(899, 0);
            _callerIDCreateAFactureOnRing = ConfigFileUtility.GetBoolValue("CallerIDCreateAFactureOnRing", false);
            _callerIdExtraRecord = ConfigFileUtility.GetIntValue("CallerIdExtraRecord", 2);
            _callerIdVoipIsActive = ConfigFileUtility.GetBoolValue("CallerIdVoipIsActive", false);
            _callerIdVoipUsername = ConfigFileUtility.GetStringValue("CallerIdVoipUsername", "");
            _callerIdVoipPassword = ConfigFileUtility.GetStringValue("CallerIdVoipPassword", "");
            _callerIdVoipServer = ConfigFileUtility.GetStringValue("CallerIdVoipServer", "");
            _callerIdVoipPort = ConfigFileUtility.GetIntValue("CallerIdVoipPort", 5060);
        }

        /// <summary>
        /// Splits on '@', keeps parts containing ':', takes the text before the colon as the device
        /// ID and maps each later character to true only if it is '1'. For example, "2:101" gives
        /// key 2 with [true, false, true]. An empty string gives an empty map. A repeated or
        /// non-numeric ID throws.
        /// </summary>
        private static Dictionary<int, bool[]> getCallerIdDictionary()
        {
            Dictionary<int, bool[]> dic = new Dictionary<int, bool[]>();
            foreach (string kvPairString in _callerIdActiveLinesString.Split('@').Where(x => x.Contains(':')))
            {
                string[] kv = kvPairString.Split(':');
                int id = Convert.ToInt32(kv[0]);
                bool[] value = kv[1].Select(x => x == '1').ToArray();
                dic.Add(id, value);
            }
            return dic;
        }

        public static bool GetCallerIdActiveLine(int deviceId, int lineCount, int lineNumber, bool autoExtend = false)
        {
            try
            {
                if (lineNumber < 0)
                    lineNumber = 0;
                if (_activeLinesDictionary.ContainsKey(deviceId))
                {
                    if (_activeLinesDictionary[deviceId].Length > lineNumber)
                        return _activeLinesDictionary[deviceId][lineNumber];
                    else if (autoExtend)
                    {
                        // Extends this device's array so lineNumber exists; see the resize rule in
                        // SetCallerIdActiveLine.
                        SetCallerIdActiveLine(deviceId, lineCount, lineNumber, true);
                        return true;
                    }
                    else
                        return true;
                }
                else if (autoExtend)
                {
                    for (int i = 0; i < lineCount; i++)
                    {
                        SetCallerIdActiveLine(deviceId, lineCount, i, true);
                    }
                    return true;
                }
                else
                    return true;
            }
            catch
            {
                return true;
            }
        }

        public static void SetCallerIdActiveLine(int deviceId,int lineCount, int lineNumber, bool isActive)
        {
            // Starts from the cached string, not the cached dictionary, so entries added only to
            // the dictionary are not carried into what is saved.
            Dictionary<int, bool[]> dic = getCallerIdDictionary();
            if (!dic.ContainsKey(deviceId))
            {
                // A new device starts with lineCount lines, all active.
                dic.Add(deviceId, Enumerable.Range(0, lineCount).Select(x => true).ToArray());
            }

            var item = dic[deviceId];
            if (item.Length<lineCount || item.Length <= lineNumber)
            {
                Array.Resize(ref item, Math.Max(lineCount, lineNumber + 1));
            }
            item[lineNumber] = isActive;
            // Array.Resize allocates a new array, so the dictionary entry must be replaced with
            // it.
            dic[deviceId] = item;

            string value = String.Join("@", dic.Select(kv => string.Format("{0}:{1}", kv.Key, new String(kv.Value.Select(i => i ? '1' : '0').ToArray()))));
            // Memory is updated only when the config write succeeds, so the cache matches what was
            // saved.
            if (ConfigFileUtility.SetValue("CallerIdActiveLines", value))
            {
                _callerIdActiveLinesString = value;
                _activeLinesDictionary = dic;
            }
        }

        /// <summary>
        /// Clears memory only. The next SetCallerIdActiveLine parses this empty string and saves
        /// just that one device, replacing the stored value.
        /// </summary>
        public static void ResetCallerIdActiveLine()
        {
            _callerIdActiveLinesString = "";
            _activeLinesDictionary = new Dictionary<int, bool[]>();
        }

        /// <summary>
        /// Returns device 0's line count. When absent, it adds two active lines to the dictionary
        /// only, not to the config file. A stored entry with no flags (such as "0:") is rewritten
        /// as two active lines, and 2 is returned.
        /// </summary>
        public static int GetOrInitiateCallerIdUSBActiveLineCount()
        {
            if (!_activeLinesDictionary.ContainsKey(0))
            {
                _activeLinesDictionary.Add(0, new bool[]{true,true});
            }

            int usbLineCount =  _activeLinesDictionary[0].Length;
            if (usbLineCount == 0)
            {
                CallerIdSettings.SetCallerIdActiveLine(0, 2, 0, true);
                CallerIdSettings.SetCallerIdActiveLine(0, 2, 1, true);
                return 2;
            }
            else
                return usbLineCount;
        }

        #region PublicProperties
        /// <summary>
        /// Each setter below persists first; a failed write leaves the old cached value in place.
        /// </summary>
        public static bool CallerIdIsActive
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIdIsActive", value))
                {
                    _callerIdIsActive = value;
                }
            }
            get
            {
                return _callerIdIsActive;
            }
        }

        public static bool CallerIdIsPresent
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIdIsPresent", value))
                {
                    _callerIdIsPresent = value;
                }
            }
            get
            {
                return _callerIdIsPresent;
            }
        }
        /// <summary>
        /// Uses the same setting-table key as LoadSettings, not the config file.
        /// </summary>
        public static int CallerIdActiveDeviceType
        {
            set
            {
                if (SettingTableUtility.SetValue(899, value))
                {
                    _callerIdActiveDeviceType = value;
                }
            }
            get
            {
                return _callerIdActiveDeviceType;
            }
        }
        /// <summary>
        /// Backing field declared here, but LoadSettings also fills it.
        /// </summary>
        private static bool _callerIDCreateAFactureOnRing = false;
        public static bool CallerIDCreateAFactureOnRing
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIDCreateAFactureOnRing", value))
                {
                    _callerIDCreateAFactureOnRing = value;
                }
            }
            get
            {
                return _callerIDCreateAFactureOnRing;
            }
        }

        public static int CallerIdExtraRecord
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIdExtraRecord", value))
                {
                    _callerIdExtraRecord = value;
                }
            }
            get
            {
                return _callerIdExtraRecord;
            }
        }



        public static bool CallerIdVoipIsActive
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIdVoipIsActive", value))
                {
                    _callerIdVoipIsActive = value;
                }
            }
            get
            {
                return _callerIdVoipIsActive;
            }
        }

        public static string CallerIdVoipUsername
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIdVoipUsername", value))
                {
                    _callerIdVoipUsername = value;
                }
            }
            get
            {
                return _callerIdVoipUsername;
            }
        }

        public static string CallerIdVoipPassword
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIdVoipPassword", value))
                {
                    _callerIdVoipPassword = value;
                }
            }
            get
            {
                return _callerIdVoipPassword;
            }
        }

        public static string CallerIdVoipServer
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIdVoipServer", value))
                {
                    _callerIdVoipServer = value;
                }
            }
            get
            {
                return _callerIdVoipServer;
            }
        }

        public static int CallerIdVoipPort
        {
            set
            {
                if (ConfigFileUtility.SetValue("CallerIdVoipPort", value))
                {
                    _callerIdVoipPort = value;
                }
            }
            get
            {
                return _callerIdVoipPort;
            }
        }
        #endregion
    }
}
