using System;

namespace Ralnozo
{
    public class Calendar
    {
        public static DateTime Georgian_to_Shamsi(DateTime GeorgianDateTime)
        {   
            int[] jDaysInMonth = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            int[] jDaysInMonth_leap = { 31, 31, 31, 31, 31, 31, 30, 30, 30, 30, 30, 29 };

            int gy = GeorgianDateTime.Year - 1600;
            int gm = GeorgianDateTime.Month - 1;
            int gd = GeorgianDateTime.Day - 1;
            
            int g_day_no = 365 * gy + (gy + 3) / 4 - (gy + 99) / 100 + (gy + 399) / 400;
                        
            for (int i = 0; i < gm; ++i)
                g_day_no += jDaysInMonth[i];
            
            if (gm > 1)
                if (((gy % 4 == 0) && (gy % 100 != 0)) || (gy % 400 == 0))
                    g_day_no++;
            
            g_day_no += gd;
            
            int j_day_no = g_day_no - 79;

            int j_np = j_day_no / 12053; // 12053 = 365 * 33 + 32 / 4
            j_day_no %= 12053;

            int jy = 979 + 33 * j_np + 4 * ((int)j_day_no / (int)1461); // 1461 = 365 * 4 + 4 / 4

            j_day_no %= 1461;

            if (j_day_no >= 366)
            {
                jy += (int)((j_day_no - 1) / 365);
                j_day_no = (j_day_no - 1) % 365;
            }

            int i2;
            for (i2 = 0; i2 < 11 && j_day_no >= jDaysInMonth_leap[i2]; j_day_no -= jDaysInMonth_leap[i2], ++i2) ;
            int jm = i2 + 1;
            int jd = j_day_no + 1;

            return new DateTime(jy, jm, jd);
        }

        public static void Georgian_to_Shamsi(DateTime GeorgianDateTime, ref int jy, ref int jm, ref int jd)
        {
            int[] jDaysInMonth = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            int[] jDaysInMonth_leap = { 31, 31, 31, 31, 31, 31, 30, 30, 30, 30, 30, 29 };
            
            int gy = GeorgianDateTime.Year - 1600;
            int gm = GeorgianDateTime.Month - 1;
            int gd = GeorgianDateTime.Day - 1;
            
            int g_day_no = 365 * gy + (gy + 3) / 4 - (gy + 99) / 100 + (gy + 399) / 400;
            
            for (int i = 0; i < gm; ++i)
                g_day_no += jDaysInMonth[i];

            if (gm > 1)
                if (((gy % 4 == 0) && (gy % 100 != 0)) || (gy % 400 == 0))
                    g_day_no++;
            
            g_day_no += gd;

            int j_day_no = g_day_no - 79;

            int j_np = j_day_no / 12053; // 12053 = 365 * 33 + 32 / 4
            j_day_no %= 12053;

            jy = 979 + 33 * j_np + 4 * ((int)j_day_no / (int)1461); // 1461 = 365 * 4 + 4 / 4

            j_day_no %= 1461;

            if (j_day_no >= 366)
            {
                jy = jy + (int)((j_day_no - 1) / 365);
                j_day_no = (j_day_no - 1) % 365;
            }

            int i2;
            for (i2 = 0; i2 < 11 && j_day_no >= jDaysInMonth_leap[i2]; j_day_no -= jDaysInMonth_leap[i2], ++i2) ;
            jm = i2 + 1;
            jd = j_day_no + 1;
        }

        public static DateTime Shamsi_to_Georgian(DateTime ShamsiDateTime)
        {
            int[] jDaysInMonth = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            int[] jDaysInMonth_leap = { 31, 31, 31, 31, 31, 31, 30, 30, 30, 30, 30, 29 };

            int jy = ShamsiDateTime.Year - 979;
            int jm = ShamsiDateTime.Month - 1;
            int jd = ShamsiDateTime.Day - 1;

            int j_day_no = 365 * jy + ((int)(jy / 33)) * 8 + ((int)((jy % 33 + 3) / 4));

            for (int i = 0; i < jm; ++i)
                j_day_no += jDaysInMonth_leap[i];

            j_day_no += jd;

            int g_day_no = j_day_no + 79;

            int gy = 1600 + 400 * ((int)(g_day_no / 146097)); // 146097 = 365 * 400 + 400 / 4 - 400 / 100 + 400 / 400 
            g_day_no = g_day_no % 146097;

            bool leap = true;

            if (g_day_no >= 36525) // 36525 = 365 * 100 + 100 / 4
            {
                g_day_no--;
                gy += 100 * ((int)(g_day_no / 36524)); //36524 = 365 * 100 + 100 / 4 - 100 / 100
                g_day_no = g_day_no % 36524;

                if (g_day_no >= 365)
                    g_day_no++;
                else
                    leap = false;
            }

            gy += 4 * ((int)(g_day_no / 1461)); // 1461 = 365 * 4 + 4 / 4
            g_day_no %= 1461;

            if (g_day_no >= 366)
            {
                leap = false;

                g_day_no--;
                gy += (int)(g_day_no / 365);
                g_day_no = g_day_no % 365;
            }

            int i2;
            for (i2 = 0; g_day_no >= jDaysInMonth[i2] + (i2 == 1 && leap ? 1 : 0); i2++)
                g_day_no -= jDaysInMonth[i2] + (i2 == 1 && leap ? 1 : 0);
            
            int gm = i2 + 1;
            int gd = g_day_no + 1;

            return new DateTime(gy, gm, gd);
        }

        public static DateTime Shamsi_to_Georgian(int jy, int jm, int jd)
        {
            int[] jDaysInMonth = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            int[] jDaysInMonth_leap = { 31, 31, 31, 31, 31, 31, 30, 30, 30, 30, 30, 29 };

            jy -= 979;
            jm--;
            jd--;
      
            int j_day_no = 365 * jy + ((int)(jy / 33)) * 8 + ((int)((jy % 33 + 3) / 4));

            for (int i = 0; i < jm; ++i)
                j_day_no += jDaysInMonth_leap[i];

            j_day_no += jd;

            int g_day_no = j_day_no + 79;

            int gy = 1600 + 400 * ((int)(g_day_no / 146097)); // 146097 = 365 * 400 + 400 / 4 - 400 / 100 + 400 / 400 

            g_day_no = g_day_no % 146097;

            bool leap = true;

            if (g_day_no >= 36525) // 36525 = 365 * 100 + 100 / 4
            {
                g_day_no--;
                gy += 100 * ((int)(g_day_no / 36524)); //36524 = 365 * 100 + 100 / 4 - 100 / 100
                g_day_no = g_day_no % 36524;

                if (g_day_no >= 365)
                    g_day_no++;
                else
                    leap = false;
            }

            gy += 4 * ((int)(g_day_no / 1461)); // 1461 = 365 * 4 + 4 / 4
            g_day_no %= 1461;

            if (g_day_no >= 366)
            {
                leap = false;

                g_day_no--;
                gy += (int)(g_day_no / 365);
                g_day_no = g_day_no % 365;
            }

            int i2;
            for (i2 = 0; g_day_no >= jDaysInMonth[i2] + (i2 == 1 && leap ? 1 : 0); i2++)
                g_day_no -= jDaysInMonth[i2] + (i2 == 1 && leap ? 1 : 0);
            int gm = i2 + 1;
            int gd = g_day_no + 1;

            if (gy < 1 || gm < 1 || gd < 1)
            {
                gy = 1;
                gm = 1;
                gd = 1;
            }

            return new DateTime(gy, gm, gd);
        }

        public static DateTime CurrentShamsiDate()
        {
            return Georgian_to_Shamsi(DateTime.Now);
        }

        public static string GetMonthName(int i)
        {
            string[] jMonthNames = { "فروردین", "اردی بهشت", "خرداد", "تیر", "مرداد", "شهریور", "مهر", "آبان", "آذر", "دی", "بهمن", "اسفند" };

            try
            {
                return jMonthNames[i - 1];
            }
            catch
            {
                return "";
            }
        }

        public static int GetCountOfDaysInMonth(int i)
        {
            int[] jDaysInMonth_leap = { 31, 31, 31, 31, 31, 31, 30, 30, 30, 30, 30, 29 };

            try
            {
                return jDaysInMonth_leap[i - 1];
            }
            catch
            {
                return -1;
            }
        }

        public static string GetShamsiDateTimeString(DateTime gDateTime)
        {
            int jy=0, jm=0, jd=0;
            
            Georgian_to_Shamsi(gDateTime, ref jy,ref jm, ref jd);
            return jy.ToString() + "/" + jm.ToString() + "/" + jd.ToString() + " " + gDateTime.Hour.ToString() + ":" + gDateTime.Minute.ToString();
        }
    }
}
