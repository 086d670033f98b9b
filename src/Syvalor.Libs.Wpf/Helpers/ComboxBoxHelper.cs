/*
 * Defines an attached bool property, DisplaySelectedValueOnLoad, for ComboBox controls. When the
 * value changes to true on a ComboBox, the change callback subscribes ComboBoxLoaded to that
 * control's Loaded event.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syvalor.Libs.Wpf.Helpers
{
    public class ComboxBoxHelper
    {
        public static readonly DependencyProperty DisplaySelectedValueOnLoadProperty = DependencyProperty.RegisterAttached("DisplaySelectedValueOnLoad", typeof(bool), typeof(ComboxBoxHelper), new PropertyMetadata(false, (sender, args) =>
        {
            // Targets that are not a ComboBox are ignored. A change to false stops at the next
            // check and subscribes nothing.
            if (!(sender is ComboBox comboBox)) return;
            if (!GetDisplaySelectedValueOnLoad(comboBox)) return;
            comboBox.Loaded += ComboBoxLoaded;
        }));

        public static bool GetDisplaySelectedValueOnLoad(DependencyObject obj)
        {
            return (bool)obj.GetValue(DisplaySelectedValueOnLoadProperty);
        }

        public static void SetDisplaySelectedValueOnLoad(DependencyObject obj, bool value)
        {
            obj.SetValue(DisplaySelectedValueOnLoadProperty, value);
        }

        private static void ComboBoxLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
