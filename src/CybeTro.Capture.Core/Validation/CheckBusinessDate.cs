using System;

namespace CybeTro.Capture.Core.Validation
{
    /// <summary>
    /// Business days are Monday to Friday.
    /// </summary>
    public static class CheckBusinessDate
    {
        /// <summary>
        /// Returns the date itself when it is a business day, else the next business day.
        /// </summary>
        public static DateTime CheckAndGetNextBusinessDay(DateTime date)
        {
            while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
                date = date.AddDays(1);
            return date;
        }
    }
}
