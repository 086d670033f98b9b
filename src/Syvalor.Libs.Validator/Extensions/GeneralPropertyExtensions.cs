/*
 * Adds a rule to any property that returns the message when the value is null and null otherwise;
 * for non-nullable value types the check always passes.
 */
using Syvalor.Libs.Validator.Classes;

namespace Syvalor.Libs.Validator.Extensions
{
    public static class GeneralPropertyExtensions
    {
        public static Property<Owner, PropertyType> IsNotNull<Owner, PropertyType>(this Property<Owner, PropertyType> property, string message)
        {
            property.AddRule(new PropertyRule<PropertyType>(x =>
                {
                    if (x is not null)
                        return null;

                    return message;
                }
            ));
            return property;
        }
    }
}
