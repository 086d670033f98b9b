/*
 * Binding converter that shows an element only when the bound value equals the converter
 * parameter, and converts back by returning that parameter while the element is Visible.
 */
using Syvalor.Libs.Comum.Extensoes;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Syvalor.Libs.Wpf.Converters
{
    public class ValueToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Equals follows the value's own type, so an int 1 compared against the string
                // parameter "1" is unequal and the element collapses.
                return value != null && value.Equals(parameter) ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                ex.ToLog();
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Anything other than Visible gives Binding.DoNothing, leaving the source
                // unchanged. A null value throws here, is logged, and also ends as DoNothing.
                return value.Equals(Visibility.Visible) ? parameter : Binding.DoNothing;
            }
            catch (Exception ex)
            {
                ex.ToLog();
                return Binding.DoNothing;
            }
        }
    }
}
