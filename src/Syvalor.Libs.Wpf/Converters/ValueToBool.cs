/*
 * Reports whether a bound value equals the converter parameter. On the way back, it writes the
 * parameter to the source when the target becomes true.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Syvalor.Libs.Comum.Extensoes;

namespace Syvalor.Libs.Wpf.Converters
{
    public class ValueToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Equals is type-sensitive: an int 1 compared with the string parameter "1" gives
                // false.
                return value != null ? value.Equals(parameter) : value == parameter;
            }
            catch (Exception e)
            {
                e.ToLog();
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A false or null target returns Binding.DoNothing, so clearing the flag leaves
                // the source value as it was.
                return (value != null && value.Equals(true)) ? parameter : Binding.DoNothing;
            }
            catch (Exception e)
            {
                e.ToLog();
                return Binding.DoNothing;
            }
        }
    }
}
