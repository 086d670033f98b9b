// Stand-in for MahApps.Metro, which no registry serves: the window, text box helper and numeric box
// that the parts use, as plain WPF.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        private bool _showTitleBar = true;

        /// <summary>
        /// Without a title bar the window has no border style.
        /// </summary>
        public bool ShowTitleBar
        {
            get => _showTitleBar;
            set
            {
                _showTitleBar = value;
                WindowStyle = value ? WindowStyle.SingleBorderWindow : WindowStyle.None;
            }
        }

        /// <summary>
        /// This stub stores the value but nothing reads it, so the close button still shows, unlike
        /// MahApps, where false hides it.
        /// </summary>
        public bool ShowCloseButton { get; set; } = true;
    }

    /// <summary>
    /// A plain TextBox with no Value, range or spin buttons, unlike the MahApps control.
    /// </summary>
    public class NumericUpDown : TextBox
    {
    }

    public static class TextBoxHelper
    {
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.RegisterAttached("Watermark", typeof(string), typeof(TextBoxHelper), new PropertyMetadata(null));

        public static readonly DependencyProperty ButtonCommandProperty =
            DependencyProperty.RegisterAttached("ButtonCommand", typeof(ICommand), typeof(TextBoxHelper), new PropertyMetadata(null));

        public static readonly DependencyProperty ButtonCommandParameterProperty =
            DependencyProperty.RegisterAttached("ButtonCommandParameter", typeof(object), typeof(TextBoxHelper), new PropertyMetadata(null));

        public static string GetWatermark(DependencyObject obj) => (string)obj.GetValue(WatermarkProperty);

        public static void SetWatermark(DependencyObject obj, string value) => obj.SetValue(WatermarkProperty, value);

        public static ICommand GetButtonCommand(DependencyObject obj) => (ICommand)obj.GetValue(ButtonCommandProperty);

        public static void SetButtonCommand(DependencyObject obj, ICommand value) => obj.SetValue(ButtonCommandProperty, value);

        public static object GetButtonCommandParameter(DependencyObject obj) => obj.GetValue(ButtonCommandParameterProperty);

        public static void SetButtonCommandParameter(DependencyObject obj, object value) => obj.SetValue(ButtonCommandParameterProperty, value);
    }
}
