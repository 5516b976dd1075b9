/*
 * Polls a caller-ID drop directory on a Windows Forms timer and turns call files into
 * NewCallReceived events carrying a normalized phone number. Start sets the directory and
 * recreates the timer. Each tick takes at most one .txt file, reads its first line only when the
 * path contains \call, raises the event, and deletes the file whatever happened.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Services
{
    public class CallerIdService : ICallerIdService, IDisposable
    {
        string _messageDirectory = "";

        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread and NewCallReceived handlers are
        /// raised there.
        /// </summary>
        Timer _timer;

        public event EventHandler<CallerIdServiceEventArgs> NewCallReceived;

        public void Start(string messageDirectory)
        {
            _messageDirectory = messageDirectory;
            start();
        }

        /// <summary>
        /// Calling Start again tears down any previous timer first; a blank or missing directory
        /// then leaves no timer running.
        /// </summary>
        private void start()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Tick -= new EventHandler(timer_Elapsed);
                _timer.Dispose();
            }

            if (_messageDirectory.Trim().Equals("")) return;
            if (!Directory.Exists(_messageDirectory)) return;

            _timer = new Timer();
            _timer.Interval = 1100; //ms
            _timer.Enabled = true;
            _timer.Tick += new EventHandler(timer_Elapsed);
            _timer.Start();
        }

        private void checkDirectory()
        {
            // The timer is switched off while a file is handled and back on afterwards. Only the
            // first file name returned is taken, so each tick handles at most one file, about 1.1
            // s apart.
            _timer.Enabled = false;

            string[] filenames = Directory.GetFiles(_messageDirectory, "*.txt");
            string sourceFileName = "";

            if (filenames.Length >= 1)
            {
                sourceFileName = filenames[0];

                if (!isFileInUse(sourceFileName))
                {
                    waitWhileFileIsInUse(sourceFileName);
                    processLines(sourceFileName);
                }
            }
            _timer.Enabled = true;
        }

        private void processLines(string fileNameSource)
        {
            StreamReader reader = File.OpenText(fileNameSource);
            try
            {
                // Only paths containing \call (case-insensitive, not at position 0) are read; any
                // other .txt file is just closed and deleted in finally.
                if (fileNameSource.ToLower().LastIndexOf(@"\call") > 0)
                {
                    string s = reader.ReadLine().Trim();
                    reader.Close();

                    if (s == null || s.Length < 4)
                    {
                        // Skip this line
                        return;
                    }

                    // Example: 09121234567 (11 digits, starts with 09) is kept whole, while
                    // 02188887777 is cut to its last 8 digits, 88887777. A 7-character line makes
                    // the 8-digit cut throw, so its last 7 are kept. With 4 to 6 characters both
                    // cuts throw, and the outer catch drops the call.
                    if (s.StartsWith("09") && s.Length == 11)
                        // Mobile number has 11 digits
                        s = s;
                    else
                    {
                        try { s = s.Substring(s.Length - 8, 8); }
                        catch { s = s.Substring(s.Length - 7, 7); }
                    }

                    onNewCallReceived(s);
                }
            }
            catch
            {
            }
            finally
            {
                // Any exception is swallowed and the file is deleted in every case, so a file that
                // failed is never retried.
                reader.Close();

                File.Delete(fileNameSource);
            }
        }

        /// <summary>
        /// Spins until the file can be opened exclusively for writing. It is called only after
        /// isFileInUse found the file free, so a file held by a writer is left for a later tick.
        /// </summary>
        private void waitWhileFileIsInUse(string sourceFileName)
        {
            bool fileInUse = true;
            while (fileInUse)
            {
                try
                {
                    FileStream f = File.Open(sourceFileName, FileMode.Open, FileAccess.Write, FileShare.None);
                    fileInUse = false;
                    f.Close();
                }
                catch
                {
                    fileInUse = true;
                }
            }
        }

        private bool isFileInUse(string sourceFileName)
        {
            try
            {
                File.Open(sourceFileName, FileMode.Open, FileAccess.Write, FileShare.None).Close();
                return false;
            }
            catch
            {
                return true;
            }
        }

        private void timer_Elapsed(object sender, EventArgs e)
        {
            checkDirectory();
        }

        private void onNewCallReceived(string tellNumber)
        {
            if (NewCallReceived != null) 
                NewCallReceived(this, new CallerIdServiceEventArgs(tellNumber));
        }

        public void Dispose()
        {
            if (_timer != null) _timer.Dispose();
        }
    }
}
