/*
 * Collects per-property checks and whole-object predicates for a type T, then runs them lazily
 * when Validate is enumerated. Property and Collection register an IProperty keyed by the selected
 * member's name and return it so rules can be chained onto it, while IsTrue adds a predicate over
 * the whole object. Validate yields every property message first, in registration order, then
 * every predicate message, and re-runs all checks on each enumeration.
 */
using Syvalor.Libs.Comum;
using Syvalor.Libs.Validator.Classes;
using Syvalor.Libs.Validator.Extensions;
using Syvalor.Libs.Validator.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Syvalor.Libs.Validator.Abstracts
{
    public class AbstractValidator<T> : IValidator
    {
        private readonly List<IProperty<T>> _properties;
        private readonly List<Func<T, string>> _validations;
        protected AbstractValidator()
        {
            _properties = new List<IProperty<T>>();
            _validations = new List<Func<T, string>>();
        }

        /// <summary>
        /// Only the member name is kept and later looked up on T by reflection, so the lambda
        /// should select a public property of T itself, such as x =&gt; x.Name.
        /// </summary>
        public Property<T, R> Property<R>(Expression<Func<T, R>> propertyExpression)
        {
            var body = propertyExpression.Body as MemberExpression;
            var property = new Classes.Property<T, R>(body.Member.Name);
            _properties.Add(property);
            return property;
        }

        public CollectonProperty<T, R> Collection<R>(Expression<Func<T, IEnumerable<R>>> propertyExpression)
        {
            var body = propertyExpression.Body as MemberExpression;
            var property = new CollectonProperty<T, R>(body.Member.Name);
            _properties.Add(property);
            return property;
        }

        public void IsTrue(Func<T, bool> validation, string message)
        {
            _validations.Add(x =>
            {
                // Null stands for a pass; Validate filters nulls out before yielding.
                if (!validation(x)) return message;
                return null;
            });
        }

        public IEnumerable<string> Validate(T owner)
        {
            var propertyMessages = _properties.SelectMany(property => property.Validate(owner)).Where(property => property != null);
            foreach (var message in propertyMessages)
                yield return message;

            var validationMessages = _validations.Select(validation => validation.Invoke(owner)).Where(message => message is not null);
            foreach (var message in validationMessages)
                yield return message;
        }
    }
}
