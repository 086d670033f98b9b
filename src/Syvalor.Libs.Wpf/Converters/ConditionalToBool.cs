/*
 * Compares a bound value with the converter parameter, using the operator in Conditional, and
 * returns the result as a bool. It works for one-way bindings only, since ConvertBack hands back
 * Binding.DoNothing.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Syvalor.Libs.Wpf.Converters
{
    public class ConditionalToBool : IValueConverter
    {
        public ConditionalOperator Conditional { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value cannot call CompareTo, so it is matched by reference against the
                // parameter and gives true only when the parameter is null too.
                if (value == null)
                {
                    return value == parameter;
                }

                var comparable = value as IComparable;
                if (comparable == null)
                    return false;

                // CompareTo can throw when the parameter has another type: for example,
                // Int32.CompareTo rejects a string parameter when the value is an int. The catch
                // below turns that exception into false.
                switch (Conditional)
                {
                    case ConditionalOperator.Equals:
                        return comparable.CompareTo(parameter) == 0;
                        
                    case ConditionalOperator.Greater:
                        return comparable.CompareTo(parameter) > 0;

                    case ConditionalOperator.GreaterOrEquals:
                        return comparable.CompareTo(parameter) >= 0;
                    
                    case ConditionalOperator.Lower:
                        return comparable.CompareTo(parameter) < 0;

                    case ConditionalOperator.LowerOrEquals:
                        return comparable.CompareTo(parameter) <= 0;
                    
                    case ConditionalOperator.NotEquals:
                        return comparable.CompareTo(parameter) != 0;

                    default:
                        return true;

                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
