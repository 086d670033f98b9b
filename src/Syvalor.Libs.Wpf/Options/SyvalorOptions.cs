/*
 * Builds the top-level options, which carry notification settings. AddNotifications runs the
 * caller's callback on a fresh NotificationOptionsBuilder and keeps the result, so a later call
 * replaces an earlier one. Without any call, NotificationOptions stays null.
 */
using System;

namespace Syvalor.Libs.Wpf.Options
{
    internal class SyvalorOptions
    {
        internal NotificationOptions NotificationOptions { get; set; }

    }

    public class SyvalorOptionsBuilder
    {
        private NotificationOptions _notificationOptions;
        public SyvalorOptionsBuilder AddNotifications(Action<NotificationOptionsBuilder> configureOptions)
        {
            var builder = new NotificationOptionsBuilder();
            configureOptions(builder);
            _notificationOptions = builder.Build();

            return this;
        }

        internal SyvalorOptions Build()
        {
            return new SyvalorOptions
            {
                NotificationOptions = _notificationOptions
            };
        }
    }
}
