/*
 * Maps the comparison of a bound value with the converter parameter, under the operator in
 * Conditional, to Visible when it holds and Collapsed when it does not. It works for one-way
 * bindings only.
 */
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
                // A null or non-comparable value leaves the element visible.
                var comparable = value as IComparable;
                if (comparable == null)
                    return Visibility.Visible;

                switch (Conditional)
                {
                    case ConditionalOperator.Equals:
                        // For example, with Conditional set to Equals, a value of 5 and a
                        // parameter of 5 of the same type give Visible, while a value of 4 gives
                        // Collapsed.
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

                    // Operators not listed here leave the element visible.
                    default:
                        return Visibility.Visible;

                }
            }
            catch (Exception e)
            {
                // A comparison that throws is logged and hides the element, rather than yielding
                // Visible. A typical case is an Int32 value against a parameter written as literal
                // text in XAML, which arrives as a string and makes CompareTo throw.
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
