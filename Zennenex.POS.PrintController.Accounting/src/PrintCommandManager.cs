using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Zennenex.POS.PrintController.Accounting
{
    /// <summary>
    /// Sends printer-language bytes (e.g. the cash drawer's open command) to a printer as they are,
    /// through the Windows print spooler.
    /// </summary>
    public static class PrintCommandManager
    {
        /// <summary>
        /// Field order follows the spooler's DOC_INFO_1 layout (name, output file, data type).
        /// Being a class, it is passed as a pointer, which StartDocPrinter level 1 expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, DOCINFO pDocInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        public static void SendPCLToPrinter(string printerName, byte[] data)
        {
            IntPtr printer;
            if (!OpenPrinter(printerName, out printer, IntPtr.Zero))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            try
            {
                int written;
                // The "RAW" data type makes the spooler pass the bytes to the printer without
                // driver rendering. A null output file sends the job to the printer itself.
                if (!StartDocPrinter(printer, 1, new DOCINFO { pDocName = "PCL", pDataType = "RAW" }))
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                StartPagePrinter(printer);
                bool sent = WritePrinter(printer, data, data.Length, out written);
                // The page and the document are ended before the write result is checked, so the
                // job is closed even when the write failed.
                EndPagePrinter(printer);
                EndDocPrinter(printer);
                // A partial write (fewer bytes written than data.Length) counts as a failure and
                // throws.
                if (!sent || written != data.Length)
                    throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            finally
            {
                // Runs on every exit once OpenPrinter has succeeded, so the handle is released
                // even when an exception is thrown.
                ClosePrinter(printer);
            }
        }
    }
}
