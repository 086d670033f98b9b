/*
 * Adds comparison rules that check a property value against a fixed value through
 * IComparable.CompareTo, returning the message when the comparison fails and null otherwise. Each
 * method registers one PropertyRule and returns the same property for chaining.
 */
using Syvalor.Libs.Validator.Classes;
using System;

namespace Syvalor.Libs.Validator.Extensions
{
    public static class ComparablePropertyExtensions
    {
        public static Property<Owner, PropertyType> IsGreaterThan<Owner, PropertyType>(this Property<Owner, PropertyType> property, PropertyType value, string message) where PropertyType : IComparable
        {
            property.AddRule(new PropertyRule<PropertyType>(
                x =>
                {
                    // CompareTo returns a positive number when x orders after value, so with value
                    // 0, an x of 5 passes and an x of 0 fails.
                    if (x.CompareTo(value) > 0)
                        return null;

                    return message;
                }
            ));
            return property;
        }

        public static Property<Owner, PropertyType> IsGreaterOrEqualThan<Owner, PropertyType>(this Property<Owner, PropertyType> property,
            PropertyType value,
            string message) where PropertyType : IComparable
        {
            property.AddRule(new PropertyRule<PropertyType>(
                x =>
                {
                    // Inclusive lower bound: with value 18, both 18 and 19 pass and 17 fails.
                    if (x.CompareTo(value) >= 0)
                        return null;

                    return message;
                }
            ));
            return property;
        }

        public static Property<Owner, PropertyType> IsLowerThan<Owner, PropertyType>(this Property<Owner, PropertyType> property,
            PropertyType value,
            string message) where PropertyType : IComparable
        {
            property.AddRule(new PropertyRule<PropertyType>(
                x =>
                {
                    // Strict upper bound: with value 10, an x of 10 fails and 9 passes.
                    if (x.CompareTo(value) < 0)
                        return null;

                    return message;
                }
            ));
            return property;
        }

        public static Property<Owner, PropertyType> IsLowerOrEqualThan<Owner, PropertyType>(this Property<Owner, PropertyType> property,
            PropertyType value,
            string message) where PropertyType : IComparable
        {
            property.AddRule(new PropertyRule<PropertyType>(
                x =>
                {
                    // Inclusive upper bound: with value 10, an x of 10 passes and 11 fails.
                    if (x.CompareTo(value) <= 0)
                        return null;

                    return message;
                }
            ));
            return property;
        }

        public static Property<Owner, PropertyType> IsNotEqualTo<Owner, PropertyType>(this Property<Owner, PropertyType> property,
            PropertyType value,
            string message) where PropertyType : IComparable
        {
            property.AddRule(new PropertyRule<PropertyType>(
                x =>
                {
                    // Only a CompareTo result of zero fails, so equality is decided by the type's
                    // ordering rather than by Equals.
                    if (x.CompareTo(value) != 0)
                        return null;

                    return message;
                }
            ));
            return property;
        }
    }
}
