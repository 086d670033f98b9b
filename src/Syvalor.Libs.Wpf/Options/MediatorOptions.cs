/*
 * Collects handler types by scanning an assembly and hands them over as configuration.
 * AddHandlersFromNamespaceOf can be chained several times, and each call adds the qualifying types
 * from T's namespace to one shared list, skipping names it already holds. Build wraps that same
 * list, not a copy, and sets IsConfigured to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvalor.Libs.Cqrs.Interfaces;

namespace Syvalor.Libs.Wpf.Options
{
    internal class MediatorOptions
    {
        internal bool IsConfigured { get; set; }
        internal ICollection<Type> HandlerTypes { get; set; }

    }

    public class MediatorOptionsBuilder
    {
        private readonly ICollection<Type> _handlerTypes;

        internal MediatorOptionsBuilder()
        {
            _handlerTypes = new List<Type>();
        }

        public MediatorOptionsBuilder AddHandlersFromNamespaceOf<T>()
        {
            // Only top-level types in exactly T's namespace are taken. Nested types contain '+' in
            // FullName, and types in sub-namespaces have a different Namespace.
            var types = typeof(T).Assembly
                .GetTypes()
                .Where(x => (x.Namespace == typeof(T).Namespace) && !x.FullName.Contains("+"))
                .ToList();

            types = types.Where(candidate =>
            {
                // Inherited attributes count too. Only the first IgnoreAttribute found decides,
                // and it excludes the type only when its Ignore is true.
                var ignoreAttr = candidate.GetCustomAttributes(typeof(Attributes.IgnoreAttribute), true);
                if (ignoreAttr != null && ignoreAttr.Count() > 0)
                {
                    var ignore = ignoreAttr[0] as Attributes.IgnoreAttribute;
                    if (ignore != null && ignore.Ignore)
                        return false;
                }

                // The generic arguments of the candidate's own interfaces are checked.
                var genericos = candidate
                .GetInterfaces()
                .SelectMany(x => x.GetGenericArguments())
                .ToList();

                var interfacesGenericos = genericos
                .SelectMany(x => x.GetInterfaces())
                .ToList();

                // A type is kept when one of its interfaces has ICommandInput itself as a generic
                // argument, or has a generic argument that implements ICommandInput. For example,
                // a class implementing X<SaveInput>, where SaveInput implements ICommandInput,
                // passes, while a type with no generic interfaces fails.
                if (!genericos.Any(x => x == typeof(ICommandInput)))
                    return interfacesGenericos.Any(x => x == typeof(ICommandInput));

                return true;
            }).ToList();

            foreach (var type in types)
            {
                // Duplicates are matched by FullName, so repeating the call for the same namespace
                // adds nothing new.
                if (!_handlerTypes.Any(x => x.FullName == type.FullName))
                {
                    _handlerTypes.Add(type);
                }
            }

            return this;
        }

        internal MediatorOptions Build()
        {
            return new MediatorOptions
            {
                HandlerTypes = _handlerTypes,
                IsConfigured = true
            };
        }
    }
}
