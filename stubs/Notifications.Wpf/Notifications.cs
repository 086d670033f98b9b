// Stand-in for Notifications.Wpf, which no registry serves: shows notification content in the
// NotificationArea of the given name, or in a small window where there is none, for a given time.
using Notifications.Wpf.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Notifications.Wpf
{
    public enum NotificationType
    {
        Information,
        Success,
        Warning,
        Error
    }

    public class NotificationContent
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public NotificationType Type { get; set; }
    }

    public interface INotificationManager
    {
        /// <summary>
        /// No onClick or onClose callbacks, which Notifications.Wpf's Show accepts.
        /// </summary>
        void Show(object item, string areaName = "", TimeSpan? expirationTime = null);
    }

    public class NotificationManager : INotificationManager
    {
        /// <summary>
        /// Without an expiration time the notification stays five seconds.
        /// </summary>
        public void Show(object item, string areaName = "", TimeSpan? expirationTime = null)
        {
            var dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            dispatcher.Invoke(() =>
            {
                var area = NotificationArea.Areas.FirstOrDefault(x => x.Name == areaName);
                Window window = null;
                if (area == null)
                {
                    area = new NotificationArea { Margin = new Thickness(8) };
                    window = new Window
                    {
                        Content = area,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        WindowStyle = WindowStyle.ToolWindow,
                        Topmost = true,
                        ShowInTaskbar = false,
                        ShowActivated = false,
                        WindowStartupLocation = WindowStartupLocation.Manual,
                        Left = SystemParameters.WorkArea.Right - 340,
                        Top = SystemParameters.WorkArea.Bottom - 140
                    };
                    window.Show();
                }

                var element = area.Add(item);
                var timer = new DispatcherTimer { Interval = expirationTime ?? TimeSpan.FromSeconds(5) };
                timer.Tick += (sender, args) =>
                {
                    timer.Stop();
                    area.Children.Remove(element);
                    window?.Close();
                };
                timer.Start();
            });
        }
    }
}

namespace Notifications.Wpf.Controls
{
    public enum NotificationPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// A stack of notifications, found by its Name while it is loaded; the oldest leave once there
    /// are more than MaxItems.
    /// </summary>
    public class NotificationArea : StackPanel
    {
        internal static readonly List<NotificationArea> Areas = new List<NotificationArea>();

        private NotificationPosition _position;

        public NotificationArea()
        {
            Loaded += (sender, args) => Areas.Add(this);
            Unloaded += (sender, args) => Areas.Remove(this);
            Position = NotificationPosition.BottomRight;
        }

        public int MaxItems { get; set; } = int.MaxValue;

        public NotificationPosition Position
        {
            get => _position;
            set
            {
                _position = value;
                HorizontalAlignment = value == NotificationPosition.TopLeft || value == NotificationPosition.BottomLeft ? HorizontalAlignment.Left : HorizontalAlignment.Right;
                VerticalAlignment = value == NotificationPosition.TopLeft || value == NotificationPosition.TopRight ? VerticalAlignment.Top : VerticalAlignment.Bottom;
            }
        }

        internal UIElement Add(object item)
        {
            var content = item as NotificationContent;
            var text = new StackPanel();
            text.Children.Add(new TextBlock { Text = content?.Title, FontWeight = FontWeights.Bold, Foreground = Brushes.White });
            // Content other than NotificationContent is shown only as its ToString text, whereas
            // Notifications.Wpf presents such content through its templates.
            text.Children.Add(new TextBlock { Text = content?.Message ?? item?.ToString(), TextWrapping = TextWrapping.Wrap, Foreground = Brushes.White });
            var element = new Border
            {
                Child = text,
                Width = 300,
                Padding = new Thickness(10),
                Margin = new Thickness(0, 4, 0, 0),
                Background = BrushOf(content?.Type ?? NotificationType.Information)
            };

            Children.Add(element);
            while (Children.Count > MaxItems)
                Children.RemoveAt(0);
            return element;
        }

        private static Brush BrushOf(NotificationType type)
        {
            switch (type)
            {
                case NotificationType.Success: return Brushes.SeaGreen;
                case NotificationType.Warning: return Brushes.DarkOrange;
                case NotificationType.Error: return Brushes.Firebrick;
                default: return Brushes.SteelBlue;
            }
        }
    }
}
