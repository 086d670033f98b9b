/*
 * Inverts a bound bool for one-way bindings; ConvertBack writes nothing back to the source.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Syvalor.Libs.Wpf.Converters
{
    public class TrueAsFalseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool boolean;
            // Any non-bool value, null included, gives false rather than an inverted result, so a
            // missing value reads as false.
            if (value is bool)
                boolean = (bool)value;
            else
                return false;

            return !boolean;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
