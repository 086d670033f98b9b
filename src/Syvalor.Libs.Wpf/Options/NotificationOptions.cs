using System;

namespace Syvalor.Libs.Wpf.Options
{
    public class NotificationOptions
    {
        /// <summary>
        /// Defaults apply to NotificationOptions created directly; the builder keeps the 30-second
        /// open time unless NotificationOpenTime is called.
        /// </summary>
        internal string AreaName { get; set; } = string.Empty;
        internal TimeSpan OpenTime { get; set; } = TimeSpan.FromSeconds(30);
    }

    public class NotificationOptionsBuilder
    {
        private string _areaName;
        private TimeSpan _openTime = new NotificationOptions().OpenTime;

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
            // An unset area name gives a null AreaName.
            return new NotificationOptions
            {
                AreaName = _areaName,
                OpenTime = _openTime
            };
        }
    }
}
