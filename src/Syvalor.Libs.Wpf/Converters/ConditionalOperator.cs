/*
 * Six comparison operators: equality, inequality, and greater or lower, each strict or inclusive.
 */
namespace Syvalor.Libs.Wpf.Converters
{
    public enum ConditionalOperator
    {
        Equals,
        Greater,
        GreaterOrEquals,
        Lower,
        LowerOrEquals,
        NotEquals
    }
}
