/*
 * Adds count limits for collection-typed properties as rules that return the given message on
 * failure. Both let a null collection pass, so combine them with IsNotNull when the collection is
 * required.
 */
using Syvalor.Libs.Validator.Classes;
using System.Collections;

namespace Syvalor.Libs.Validator.Extensions
{
    public static class CollectionPropertyExtensions
    {
        public static Property<Owner, PropertyType> HasMaxCount<Owner, PropertyType>(
            this Property<Owner, PropertyType> property,
            int maxCount,
            string message) where PropertyType : ICollection
        {
            return property.AddRule(
                x =>
                {
                    // Bounds are inclusive: with maxCount 3, a count of 3 passes and a count of 4
                    // fails.
                    if (x is null || x.Count <= maxCount)
                        return null;

                    return message;
                }
            );
        }

        public static Property<Owner, PropertyType> HasMinCount<Owner, PropertyType>(
            this Property<Owner, PropertyType> property,
            int minCount,
            string message) where PropertyType : ICollection
        {
            return property.AddRule(
                x =>
                {
                    // With minCount 1, an empty collection fails while one item passes.
                    if (x is null || x.Count >= minCount)
                        return null;

                    return message;
                }
            );
        }
    }
}
