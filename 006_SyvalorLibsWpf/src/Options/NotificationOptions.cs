using System;

namespace Syvalor.Libs.Wpf.Options
{
    public class NotificationOptions
    {
        /// <summary>
        /// Defaults apply only to NotificationOptions created directly; the builder overwrites both
        /// values.
        /// </summary>
        internal string AreaName { get; set; } = string.Empty;
        internal TimeSpan OpenTime { get; set; } = TimeSpan.FromSeconds(30);
    }

    public class NotificationOptionsBuilder
    {
        private string _areaName;
        private TimeSpan _openTime;

        public NotificationOptionsBuilder NotificationArea(string areaName)
        {
            _areaName = areaName;
            return this;
        }

        public NotificationOptionsBuilder NotificationOpenTime(TimeSpan openTime)
        {
            _openTime = openTime;
            return this;
        }

        internal NotificationOptions Build()
        {
            // Unset builder fields give a null AreaName and a zero OpenTime.
            return new NotificationOptions
            {
                AreaName = _areaName,
                OpenTime = _openTime
            };
        }
    }
}
