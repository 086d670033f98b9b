using Syvalor.Libs.Comum.Extensoes;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Syvalor.Libs.Wpf.Converters
{
    public class ConditionalToVisibility : IValueConverter
    {
        public ConditionalOperator Conditional { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null or non-comparable value returns the boolean true, not a Visibility.
                var comparable = value as IComparable;
                if (comparable == null)
                    return true;

                switch (Conditional)
                {
                    case ConditionalOperator.Equals:
                        // A mismatch gives Collapsed, so the element also gives up its layout
                        // space.
                        return comparable.CompareTo(parameter) == 0 ? Visibility.Visible : Visibility.Collapsed;

                    case ConditionalOperator.Greater:
                        return comparable.CompareTo(parameter) > 0 ? Visibility.Visible : Visibility.Collapsed;

                    case ConditionalOperator.GreaterOrEquals:
                        return comparable.CompareTo(parameter) >= 0 ? Visibility.Visible : Visibility.Collapsed;

                    case ConditionalOperator.Lower:
                        return comparable.CompareTo(parameter) < 0 ? Visibility.Visible : Visibility.Collapsed;

                    case ConditionalOperator.LowerOrEquals:
                        return comparable.CompareTo(parameter) <= 0 ? Visibility.Visible : Visibility.Collapsed;

                    case ConditionalOperator.NotEquals:
                        return comparable.CompareTo(parameter) != 0 ? Visibility.Visible : Visibility.Collapsed;

                    // Operators not listed here return the boolean true.
                    default:
                        return true;

                }
            }
            catch (Exception e)
            {
                // CompareTo throws on mismatched types, for example int against a XAML string
                // parameter; that is logged and the element is collapsed.
                e.ToLog();
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
