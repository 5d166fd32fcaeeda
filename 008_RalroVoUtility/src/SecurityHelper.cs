using System;
using System.Globalization;

namespace RalroVo.Utility
{
    /// <summary>
    /// Date, period and number helpers of the business layer.
    /// </summary>
    public static class SecurityHelper
    {
        /// <summary>
        /// The date that stands for "no date", as the running culture's short date, so that it
        /// compares equal with DateTime.ToShortDateString() and parses back.
        /// </summary>
        public static string DefaultDate
        {
            get { return new DateTime(1900, 1, 1).ToShortDateString(); }
        }

        /// <summary>The current accounting period, yyyyMM.</summary>
        public static string GetPeriod()
        {
            return DateTime.Now.ToString("yyyyMM", CultureInfo.InvariantCulture);
        }

        /// <summary>An X12 date, CCYYMMDD.</summary>
        public static string GetDateTime(DateTime date)
        {
            return date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>An X12 short date, YYMMDD.</summary>
        public static string GetShortDateTime(DateTime date)
        {
            return date.ToString("yyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>Reads an X12 short date, YYMMDD.</summary>
        public static DateTime ConvertToDateTimeFormShort(string date)
        {
            return DateTime.ParseExact(date.Trim(), "yyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>Reads an X12 date, CCYYMMDD.</summary>
        public static DateTime ConvertToDateTimeFormNoSeparator(string date)
        {
            return DateTime.ParseExact(date.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        public static bool IsInt(string value)
        {
            int result;
            return int.TryParse(value, out result);
        }

        /// <summary>Whether date lies from start to end, both days included.</summary>
        public static bool IsInTimeSpan(DateTime date, DateTime start, DateTime end)
        {
            return date >= start && date <= end;
        }
    }
}
