/*
 * Makes a MahApps NumericUpDown select its whole text when it gains focus, whether by keyboard or
 * by a first click. The public Changed callback subscribes GotFocus and PreviewMouseLeftButtonDown
 * when IsSelectingAllText turns true, and removes them when it turns false.
 */
using System.Windows;
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace Syvalor.Libs.Wpf.Helpers
{
    public class NumericUpDownHelper
    {
        public static readonly DependencyProperty IsSelectingAllTextProperty = DependencyProperty.RegisterAttached("IsSelectingAllText", typeof(bool), typeof(NumericUpDownHelper), new PropertyMetadata(false, Changed));

        public static bool GetIsSelectingAllText(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectingAllTextProperty);
        }

        public static void SetIsSelectingAllText(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSelectingAllTextProperty, value);
        }

        public static void Changed(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (!(obj is NumericUpDown numericUpDown)) return;

            if (GetIsSelectingAllText(obj))
            {
                numericUpDown.GotFocus += GotFocus;
                numericUpDown.PreviewMouseLeftButtonDown += PreviewMouseLeftButtonDown;
            }
            else
            {
                numericUpDown.GotFocus -= GotFocus;
                numericUpDown.PreviewMouseLeftButtonDown -= PreviewMouseLeftButtonDown;
            }
        }

        private static void PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is NumericUpDown numericUpDown)) return;

            // A click on an unfocused control only focuses it and is marked handled. The press
            // then does not go on to place the caret and undo the selection that GotFocus makes.
            // Later clicks pass through normally.
            if (!numericUpDown.IsKeyboardFocusWithin)
            {
                numericUpDown.Focus();
                e.Handled = true;
            }
        }

        private static void GotFocus(object sender, RoutedEventArgs e)
        {
            ((NumericUpDown)sender).SelectAll();
        }
    }
}
