/*
 * Wraps a native caller-ID DLL through P/Invoke for event registration, line recording and
 * playback, and device info. CIDR_GetInfo reads the DLL's multi-line info text and pulls out the
 * first line and a line count.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Zennenex.CallerId.Business.DeviceManagers
{
    public static class CIDR
    {
        /// <summary>
        /// Native code calls this with stdcall and a UTF-16 message. Callers must keep the delegate
        /// referenced while it is registered, or the garbage collector may free it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public delegate void Callback(int line, [MarshalAs(UnmanagedType.LPWStr)] string msg);

        [DllImport("POS_CIDR.dll", EntryPoint = "CIDR_RegisterEvent", CharSet = CharSet.Unicode)]
        public static extern int CIDR_RegisterEvent(MulticastDelegate funcPtr, int mask);

        [DllImport("POS_CIDR.dll", EntryPoint = "CIDR_SaveLine", CharSet = CharSet.Unicode)]
        public static extern int CIDR_SaveLine(int line, [MarshalAs(UnmanagedType.LPWStr)] string fileName, [MarshalAs(UnmanagedType.LPWStr)] string param);

        [DllImport("POS_CIDR.dll", EntryPoint = "CIDR_PlayLine", CharSet = CharSet.Unicode)]
        public static extern int CIDR_PlayLine(int line);

        [DllImport("POS_CIDR.dll", EntryPoint = "CIDR_Info", CharSet = CharSet.Unicode)]
        private static extern IntPtr CIDR_Info();
        public static string CIDR_InfoStr()
        {
            var ret = "";
            try
            {
                // Any failure here, such as the DLL failing to load, is swallowed and yields an
                // empty string.
                ret = Marshal.PtrToStringUni(CIDR_Info());
            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        public static bool CIDR_GetInfo(out string dll_info, out int lines)
        {
            dll_info = "";
            lines = 0;
            try
            {
                // For a hypothetical text "POS ...\r\nx\r\nLines: 4\r\ny", there are four parts,
                // and "4" after the colon becomes lines = 4. A non-numeric or out-of-range count
                // throws inside the try and returns false.
                var arr = CIDR_InfoStr().Split(new string[] { "\r\n" }, StringSplitOptions.None);
                if (arr.Length > 3 && arr[0].Contains("POS") && arr[2].Contains(":"))
                {
                    // This is set before the count is parsed, so a failed parse can return false
                    // with dll_info already filled.
                    dll_info = arr[0];

                    int beg = arr[2].IndexOf(":");
                    lines = Convert.ToInt16(arr[2].Substring(beg + 1).Trim());
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

    }
}
