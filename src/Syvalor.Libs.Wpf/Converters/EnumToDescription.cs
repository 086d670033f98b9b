/*
 * Turns a bound enum value into the text returned by the ObterDescricao extension, for display
 * only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Syvalor.Libs.Comum.Extensoes;

namespace Syvalor.Libs.Wpf.Converters
{
    public class EnumToDescription : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A value that is not an Enum reaches ObterDescricao as null. Any exception from
                // the lookup is logged, and the converter returns null.
                var result = (value as Enum).ObterDescricao();
                return result;
            }
            catch (Exception e)
            {
                e.ToLog();
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
