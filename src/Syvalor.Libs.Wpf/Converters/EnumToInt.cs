/*
 * Shows a bound enum value as its integer, and gives -1 for anything that is not an enum, null
 * included.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Syvalor.Libs.Comum.Extensoes;

namespace Syvalor.Libs.Wpf.Converters
{
    public class EnumToInt : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Unboxing to int succeeds only for enums whose underlying type is int. Others,
                // such as a byte-based enum, throw and end in the logged -1 below.
                return value is Enum ? (int)value : -1;
            }
            catch (Exception e)
            {
                e.ToLog();
                return -1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
