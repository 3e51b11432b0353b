/*
 * Converts between DateTime values and strings using the en-US culture and compares times. The
 * string overloads of CompareDateTime parse with the shared m_strTimeFormat. GetFileModifiedTime
 * writes a file's last write time in that same format, so its result can be passed back to those
 * overloads.
 */
using System;
using System.Globalization;
using System.IO;
namespace MelmeTia.AdminTool
{
    public class myDateTimeUtility
    {
        /// <summary>
        /// Public and mutable; changing it changes both how GetFileModifiedTime writes and how
        /// CompareDateTime parses. Seconds are the finest unit kept, so two times within one second
        /// compare equal after a round trip.
        /// </summary>
        public static string m_strTimeFormat = "HH/mm/ss-dd/MM/yyyy";
        public static DateTime ConvertToDateTimeFromString(string strTime, string strFormat)
        {
            IFormatProvider culture = new CultureInfo("en-US", true);

            // ParseExact throws FormatException unless the string matches the format exactly, and
            // ArgumentNullException on null.
            DateTime resDt = System.DateTime.ParseExact(strTime, strFormat, culture);
            
            return resDt;
        }

        public static string ConvertToStringFromDateTime(System.DateTime srcDt, string strFormat)
        {
            IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);

            return srcDt.ToString(strFormat, culture);
        }

        public static int CompareDateTime(System.DateTime dt1, System.DateTime dt2)
        {
            // Negative if dt1 is earlier, zero if equal, positive if later.
            return System.DateTime.Compare(dt1, dt2);
        }
        public static int CompareDateTime(System.DateTime dt1, string strDt)
        {
            System.DateTime dt2 = ConvertToDateTimeFromString(strDt, m_strTimeFormat);
            return System.DateTime.Compare(dt1, dt2);
        }
        public static int CompareDateTime(string strDt, System.DateTime dt2)
        {
            System.DateTime dt1 = ConvertToDateTimeFromString(strDt, m_strTimeFormat);
            return System.DateTime.Compare(dt1, dt2);
        }
        public static int CompareDateTime(string strDt1, string strDt2)
        {
            System.DateTime dt1 = ConvertToDateTimeFromString(strDt1, m_strTimeFormat);
            System.DateTime dt2 = ConvertToDateTimeFromString(strDt2, m_strTimeFormat);
            return System.DateTime.Compare(dt1, dt2);
        }

        public static string GetFileModifiedTime(string strFilePathName)
        {
            // Local time; File.GetLastWriteTime returns a fixed placeholder time rather than
            // throwing for a missing file.
            System.DateTime dt = File.GetLastWriteTime(strFilePathName);
            string strTime = ConvertToStringFromDateTime(dt, m_strTimeFormat);
            return strTime;
        }
    }
}
