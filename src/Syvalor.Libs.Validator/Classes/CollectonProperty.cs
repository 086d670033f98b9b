/*
 * Validates each element of an enumerable property of the owner. Rules registered with AddRule run
 * on every element, then each validator added with AddValidator runs on the non-null elements, and
 * messages are yielded element by element. An optional condition set with WithCondition skips the
 * whole collection when it returns false for the owner.
 */
using Syvalor.Libs.Validator.Abstracts;
using Syvalor.Libs.Validator.Extensions;
using Syvalor.Libs.Validator.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvalor.Libs.Validator.Classes
{
    public class CollectonProperty<Owner, PropertyType> : IProperty<Owner>
    {
        private readonly ICollection<IPropertyRule> _rules;
        private readonly ICollection<AbstractValidator<PropertyType>> _validators;

        private Func<Owner, bool> _condition;

        public string Name { get; set; }
        /// <summary>
        /// Rules are stored under the non-generic interface; this view keeps only those typed for
        /// the element type and drops any others.
        /// </summary>
        private IEnumerable<IPropertyRule<PropertyType>> Rules => _rules.Select(x => x as IPropertyRule<PropertyType>).Where(x => x != null);

        public CollectonProperty()
        {
            _rules = new List<IPropertyRule>();
            _validators = new List<AbstractValidator<PropertyType>>();
        }

        public CollectonProperty(string name) : this() => Name = name;

        public CollectonProperty<Owner, PropertyType> AddRule(IPropertyRule<PropertyType> rule)
        {
            _rules.Add(rule);
            return this;
        }

        public void WithCondition(Func<Owner, bool> condition) => _condition = condition;

        public CollectonProperty<Owner, PropertyType> AddValidator<Validator>() where Validator : AbstractValidator<PropertyType>
        {
            // The validator type needs a public parameterless constructor, since Activator creates
            // a single instance here that is reused for every element.
            var validator = Activator.CreateInstance(typeof(Validator)) as AbstractValidator<PropertyType>;
            _validators.Add(validator);
            return this;
        }


        public IEnumerable<string> Validate(Owner owner)
        {
            if (_condition is not null && !_condition.Invoke(owner)) yield break;

            // The property is found by the name captured at registration, read through reflection,
            // and then treated as a sequence of elements.
            var collection = typeof(Owner).GetProperty(Name).GetValue(owner) as IEnumerable<PropertyType>;

            foreach (var item in collection)
            {
                //property rules
                foreach (var rule in Rules)
                {
                    var message = rule.Validate(item);
                    if (message is not null) yield return message;
                }

                //property validators
                if (item is not null)
                    foreach (var validator in _validators)
                    {
                        var messages = validator.Validate(item);
                        if (messages is not null)
                            foreach (var message in messages)
                                yield return message;
                    }
            }
        }
    }
}
