/*
 * Adapts a function into a typed rule: Validate returns whatever the function returns, where null
 * means no error and any string is the error message.
 */
using Syvalor.Libs.Validator.Interfaces;
using System;

namespace Syvalor.Libs.Validator.Classes
{
    public class PropertyRule<PropertyType> : IPropertyRule<PropertyType>
    {
        private readonly Func<PropertyType, string> _expression;

        public PropertyRule(Func<PropertyType, string> expression)
        {
            _expression = expression;
        }
        public string Validate(PropertyType property) => _expression(property);
    }
}
