/*
 * Adds string-specific rules to properties typed as string, each returning the given message on
 * failure and null on success. The length and emptiness checks let a null string pass, leaving
 * presence to IsNotNullOrEmpty or IsNotNull. The document-number checks reject null and empty
 * themselves and defer the format test to string extensions from the shared namespace.
 */
using Syvalor.Libs.Comum.Extensoes;
using Syvalor.Libs.Validator.Classes;

namespace Syvalor.Libs.Validator.Extensions
{
    public static class StringPropertyExtensions
    {
        public static Property<Owner, string> HasMaxLength<Owner>(
            this Property<Owner, string> property,
            int value,
            string message)
        {
            property.AddRule(new PropertyRule<string>(
                x =>
                {
                    // Inclusive limit: with value 5, "abcde" passes and "abcdef" fails.
                    if (x is null || x.Length <= value)
                        return null;

                    return message;
                }
            ));
            return property;
        }

        public static Property<Owner, string> IsNotNullOrEmpty<Owner>(
            this Property<Owner, string> property,
            string message)
        {
            property.AddRule(new PropertyRule<string>(
                x =>
                {
                    // Unlike IsNotEmpty, a string made only of spaces passes here.
                    if (!string.IsNullOrEmpty(x))
                        return null;

                    return message;
                }
            ));
            return property;
        }


        public static Property<Owner, string> IsNotEmpty<Owner>(
            this Property<Owner, string> property,
            string message)
        {
            property.AddRule(new PropertyRule<string>(
                x =>
                {
                    // Trimming makes whitespace-only strings fail, so "  " fails while null
                    // passes.
                    if (x is null || x.Trim() != "")
                        return null;

                    return message;
                }
            ));
            return property;
        }

        public static Property<Owner, string> HasMinLength<Owner>(
            this Property<Owner, string> property,
            int value,
            string message)
        {
            property.AddRule(new PropertyRule<string>(
                x =>
                {
                    // Inclusive minimum: with value 3, "abc" passes and "ab" fails.
                    if (x is null || x.Length >= value)
                        return null;

                    return message;
                }
            ));
            return property;
        }

        public static Property<Owner, string> IsCpf<Owner>(
            this Property<Owner, string> property,
            string message)
        {
            property.AddRule(new PropertyRule<string>(
                x =>
                {
                    // Null and empty are tested first, so IsCpf is only called on a non-empty
                    // string.
                    if (string.IsNullOrEmpty(x) || !x.IsCpf()) return message;
                    return null;

                }
            ));
            return property;
        }

        public static Property<Owner, string> IsCnpj<Owner>(
            this Property<Owner, string> property,
            string message)
        {
            property.AddRule(new PropertyRule<string>(
                x =>
                {
                    // Same order as IsCpf: a missing value fails before the format test runs.
                    if (string.IsNullOrEmpty(x) || !x.IsCnpj()) return message;
                    return null;

                }
            ));
            return property;
        }
    }
}
