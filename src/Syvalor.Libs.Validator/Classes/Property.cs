/*
 * Holds the rules and nested validators for one property of an owner and applies them to its
 * current value. Validate first checks the optional When predicate, reads the value by reflection
 * using Name, yields rule messages, and then yields nested validator messages. The AddRule
 * overloads return this so extension methods can chain further rules.
 */
using Syvalor.Libs.Validator.Abstracts;
using Syvalor.Libs.Validator.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvalor.Libs.Validator.Classes
{
    public class Property<Owner, PropertyType> : IProperty<Owner>
    {
        private readonly ICollection<IPropertyRule> _rules;
        private readonly ICollection<AbstractValidator<PropertyType>> _validators;
        private Func<Owner, bool> _when;

        public string Name { get; set; }

        private Property()
        {
            _rules = new List<IPropertyRule>();
            _validators = new List<AbstractValidator<PropertyType>>();
        }

        public Property(string name) : this() => Name = name;

        public void When(Func<Owner, bool> when) => _when = when;

        public Property<Owner, PropertyType> AddRule(IPropertyRule<PropertyType> rule)
        {
            _rules.Add(rule);
            return this;
        }

        /// <summary>
        /// Wraps a plain function in a PropertyRule, where a null result means the value passed.
        /// </summary>
        public Property<Owner, PropertyType> AddRule(Func<PropertyType, string> rule)
        {
            _rules.Add(new PropertyRule<PropertyType>(rule));
            return this;
        }

        public Property<Owner, PropertyType> AddValidator<Validator>() where Validator : AbstractValidator<PropertyType>
        {
            var validator = Activator.CreateInstance(typeof(Validator)) as AbstractValidator<PropertyType>;
            _validators.Add(validator);
            return this;
        }

        public IEnumerable<string> Validate(Owner owner)
        {
            if (_when is not null && !_when.Invoke(owner)) yield break;
            // The cast requires the reflected property's runtime value to be assignable to
            // PropertyType.
            var propertyValue = (PropertyType)typeof(Owner).GetProperty(Name).GetValue(owner);

            var rules = _rules.Select(x => (x as IPropertyRule<PropertyType>).Validate(propertyValue)).Where(x => x is not null);
            foreach (var message in rules)
                yield return message;


            // Nested validators receive the property value itself as their owner, so a complex
            // property is checked against its own validator's rules.
            var propertyValidators = _validators.Where(x => x is not null).SelectMany(x => x.Validate(propertyValue)).Where(x => x is not null);
            foreach (var message in propertyValidators)
                yield return message;
        }
    }
}
