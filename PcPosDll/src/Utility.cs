/*
 * Static helpers with no shared state: a log writer for any TextWriter, formatters for device date
 * arrays and the Persian calendar clock, sequence helpers standing in for skip-while, take-while,
 * empty and distinct queries, and a reader for one line-feed-terminated record from a stream.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PcPosDll
{
    public static class Utility
    {
        /// <summary>
        /// Prints log message to file
        /// </summary>
        /// <param name="logMessage"></param>
        /// <param name="w"></param>
        public static void LogPcPos(string logMessage, TextWriter w)
        {
            // Entries open with a CRLF and close with a dashed rule; this method never flushes or
            // closes the writer.
            w.Write("\r\nLog Entry : ");
            w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
            w.WriteLine("  :");
            w.WriteLine("  :{0}", logMessage);
            w.WriteLine("-------------------------------");
        }


        /// <summary>
        /// Convert registered device Date and Time to Tupple "Date" and "04:10:25"
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public static Tuple<string,string> GetPersianPosDate(short[] Date)
        {
            // Reads elements 0, 1, 3, 4, 5 and 6, so the array needs at least seven, and subtracts
            // 24 from each; 28, 34, 49 in elements 4 to 6 give " 4:10:25", as {0,2} pads the hour
            // with a space.
            return new Tuple<string, string>(string.Format("{0,4}/{1:D2}/{2:D2}", Date[0] - 24, Date[1] - 24, Date[3] - 24), string.Format("{0,2}:{1:D2}:{2:D2}", Date[4] - 24, Date[5] - 24, Date[6] - 24));
        }

        public static string GetPersianPcDate()
        {
            var pc = new PersianCalendar();
            // Year padded to four digits, month and day to two, from the local clock.
            return pc.GetYear(DateTime.Now).ToString("0000") + '/' + pc.GetMonth(DateTime.Now).ToString("00") + '/' + pc.GetDayOfMonth(DateTime.Now).ToString("00");
        }
        public static string GetPersianPcTime()
        {
            var pc = new PersianCalendar();
            return pc.GetHour(DateTime.Now).ToString("00") + ':' + pc.GetMinute(DateTime.Now).ToString("00") + ':' + pc.GetSecond(DateTime.Now).ToString("00");
        }

        public static IEnumerable<T> Empty<T>()
        {
            return new List<T>();

        }
        public static IEnumerable<TSource> SkipWhile<TSource>(IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {

            // Lazy: skips leading elements that match, then yields the first failure and
            // everything after it; {1,1,2,1} with x == 1 gives 2, 1. The predicate can run up to
            // three times per element.
            var include = false;
            foreach (var element in source)
            {
                if (!predicate(element) && !include)
                {
                    yield return element;
                    include = true;
                }
                else if (predicate(element) && !include)
                    continue;
                else if (predicate(element) && include)
                {
                    yield return element;
                }

                else if (!predicate(element) && include)
                {
                    yield return element;
                }


            }
        }
        public static IEnumerable<T> TakeWhileFooter<T>(IEnumerable<T> elements, Func<T, bool> predicate)
        {
            // Buffers the whole source first, then yields leading matches plus the first
            // non-matching element: {a,a,F,b} with x != F gives a, a, F. Empty input yields
            // nothing; if all match, nothing extra follows.
            var items = new List<T>();
            var i = 0;
            items.AddRange(elements);
            if (items.Count == 0)
                yield break;

            //start to enumerate the list with TakeWhile

            while (i < items.Count)
            {
                if (!predicate(items.ToArray()[i])) break;
                yield return items.ToArray()[i++];
            }

            //Include the element that not fullfil predicate.

            if (i < items.Count)
                yield return items.ToArray()[i];
        }
        public static IEnumerable<T> Distinct<T>(IEnumerable<T> collection, IEqualityComparer<T> comparer)
        {
            try
            {
                // Eager and order-preserving: each item is kept only if no earlier kept item
                // equals it, so first occurrences win. A null collection gives an empty list; a
                // null comparer uses the default.
                List<T> distinct = new List<T>();
                if (collection == null)
                {
                    return distinct;
                }
                comparer = comparer ?? EqualityComparer<T>.Default;
                foreach (var item in collection)
                {
                    bool exists = false;
                    foreach (var t in distinct)
                    {
                        if (comparer.Equals(item, t))
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        distinct.Add(item);
                    }
                }

                return distinct;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public static IEnumerable<T> Distinct<T>(IEnumerable<T> collection)
        {
            return Distinct<T>(collection, null);
        }

        internal static int ReadDataLine(Stream serialPort, out byte[] ReceiveBuffer, JobCancellationTokenSource cancel)
        {
            // Stops at a line feed, which is not stored; a carriage return before it is kept, so
            // 'O','K',13,10 yields three bytes. End of stream or cancellation, checked before each
            // blocking read, returns the bytes gathered so far.
            var responseData = new List<byte>();
            while (!cancel.IsCancellationRequested)
            {
                var readValue = serialPort.ReadByte();
                if (readValue == -1)
                    break;
                var currentByte = (byte)readValue;
                if (currentByte != 10)
                {
                    responseData.Add(currentByte);
                    continue;
                }

                ReceiveBuffer = responseData.ToArray();
                return responseData.Count;
            }

            ReceiveBuffer = responseData.ToArray();
            return responseData.Count;

        }
    }
}
