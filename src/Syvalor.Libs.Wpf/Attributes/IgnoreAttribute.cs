/*
 * Attribute carrying an Ignore flag, true by default, for reading through reflection.
 */
using System;

namespace Syvalor.Libs.Wpf.Attributes
{
    public class IgnoreAttribute : Attribute
    {
        public IgnoreAttribute(bool ignore = true)
        {
            this.Ignore = ignore;
        }

        public bool Ignore { get; set; }
    }
}
