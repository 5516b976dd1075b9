/*
 * Watches a folder for text files dropped by another program and turns them into ring events. A
 * Windows Forms timer polls every 1.1 seconds on the thread that owns the message loop. Each tick
 * takes at most one .txt file and checks that it can be opened exclusively. It then reads the
 * first line as a phone number when the file name starts with "call", raises RingStarted, and
 * deletes the file. The timer is switched off while a file is being handled, so ticks never
 * overlap.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Business.DeviceControllers
{
    internal class LegacySystemController: BaseDeviceController , IDisposable
    {
        private string _path;
        private Timer _timer;

        public LegacySystemController(string path)
        {
            _path = path;
            start();
        }

        public void Dispose()
        {
            if (_timer != null)
                _timer.Dispose();
        }

        private void start()
        {
            if (_timer!=null)
            {
                _timer.Stop();
                _timer.Tick -= timer_Elapsed;
                _timer.Dispose();
            }
            // A blank path or a missing directory leaves the controller without a timer, so it
            // never raises an event.
            if (_path.Trim().Equals(""))
                return;
            if (!Directory.Exists(_path))
                return;
                _timer = new Timer();
                _timer.Interval = 1100;
                _timer.Enabled = true;
                _timer.Tick += timer_Elapsed;
                _timer.Start();
        }


        private void checkDirectory()
        {
            _timer.Enabled = false;
            string[] files = Directory.GetFiles(_path, "*.txt");
            string sourceFileName = "";
            if (files.Length < 1)
            {
                _timer.Enabled = true;
                return;
            }

            // Only the first file that GetFiles returns is handled per tick; the rest wait for
            // later ticks.
            sourceFileName = files[0];
            string sourceFileShortName = "";
            sourceFileShortName = sourceFileName.Replace(_path,"").Replace("\\","");
            // Checks that exclusive access succeeds, i.e. the writer has finished; otherwise the
            // file is tried again on a later tick.
            try
            {
                waitWhileFileIsInUse(sourceFileName);
            }
            catch
            {
                _timer.Enabled = true;
                return;
            }

            processLines(sourceFileName);

            _timer.Enabled = true;
        }

        private void processLines(string fileNameSource)
        {
            StreamReader reader = File.OpenText(fileNameSource);
            try
            {
                // This matches only when the file name itself begins with "call", in any letter
                // case. Any other .txt file is deleted in finally without raising an event.
                if (fileNameSource.ToLower().LastIndexOf(Path.DirectorySeparatorChar + "call") > 0)
                {
                    // An empty file makes this line throw. The empty catch swallows the error, and
                    // finally still deletes the file.
                    string number = reader.ReadLine().Trim();
                    reader.Close();
                    if (number==null || number.Length < 4)
                    {
                        return;
                    }
                    // Any number other than an 11-digit one starting "09" is cut to its last 8
                    // digits. For example, "02112345678" becomes "12345678".
                    if (!number.StartsWith("09") || !(number.Length == 11))
                    {
                        try
                        {
                            number = number.Substring(number.Length - 8, 8);
                        }
                        catch
                        {
                            // Reached when fewer than 8 characters exist, because Substring with a
                            // negative start throws. Numbers of 4 to 7 characters are therefore
                            // kept whole, so "12345" stays "12345".
                            number = number.Length >= 7 ? number.Substring(number.Length - 7, 7) : number;
                        }
                    }
                    // The number is passed as both the raw text and the number, with a fixed label
                    // in place of a line ID.
                    onRingStarted(new CallerIdEventArgs (new CallerIdInfo(number, "نامشخص", number)));

                }
            }
            catch
            {
            }
            finally
            {
                reader.Close();
                // A read-only file is made writable first, so that it can be deleted.
                File.SetAttributes(fileNameSource, FileAttributes.Normal);
                File.Delete(fileNameSource);
            }
        }

        /// <summary>
        /// The loop runs once: it either gets exclusive read access and closes the file again, or
        /// rethrows so that checkDirectory re-enables the timer and retries on a later tick.
        /// </summary>
        private void waitWhileFileIsInUse(string sourceFileName)
        {
            bool shouldIWait = true;
            while (shouldIWait)
            {
                try
                {
                    FileStream stream = File.Open(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    shouldIWait = false;
                    stream.Close();
                }
                catch
                {
                    throw;
                }
            }
        }

        private void timer_Elapsed(Object sender, EventArgs e)
        {
            checkDirectory();
        }
    }
}
