/*
 * Provides an attached Blocked property that collapses a FrameworkElement when true and makes it
 * Visible when false, overwriting its Visibility each time the value changes.
 */
using System.Windows;

namespace Syvalor.Libs.Wpf.Helpers
{
    public class VisibilityHelper
    {
        public static readonly DependencyProperty BlockedProperty = DependencyProperty.RegisterAttached("Blocked", typeof(bool), typeof(VisibilityHelper), new PropertyMetadata(false, (obj, args) =>
        {
            if (!(obj is FrameworkElement frmElement)) return;

            // Collapsed, unlike Hidden, frees the element's layout space. The default false never
            // triggers this callback.
            if (GetBlocked(frmElement))
                frmElement.Visibility = Visibility.Collapsed;
            else
                frmElement.Visibility = Visibility.Visible;
        }));

        public static bool GetBlocked(DependencyObject obj)
        {
            return (bool)obj.GetValue(BlockedProperty);
        }

        public static void SetBlocked(DependencyObject obj, bool value)
        {
            obj.SetValue(BlockedProperty, value);
        }
    }
}
