/*
 * Marks properties and classes as members of numbered groups of fields whose requirement can be
 * switched on and off at runtime. RequiredField holds a bindable IsRequired flag.
 * RequiredFieldGroup collects such fields and, once SubscribeToFields is called, forwards each
 * flag change to RequiredFieldManager.Instance as AddField or RemoveField, keyed by group id and
 * field name. RequiredFieldAttribute asks that same manager during validation, so its group id and
 * name must match the ones the group uses for a toggle to have any effect.
 */
using Syvalor.Libs.Comum.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Syvalor.Libs.Comum.Attributes
{
    public class RequiredField : BindableBase
    {
        public string Name { get; set; }
        private bool _isRequired;

        public RequiredField(string name)
        {
            this.Name = name;
        }

        public bool IsRequired
        {
            get => _isRequired;
            set
            {
                _isRequired = value;
                this.NotifyPropertyChanged(() => IsRequired);
            }
        }
    }

    public class RequiredFieldGroup
    {
        public int GroupId { get; set; }
        public string Name { get; set; }
        public List<RequiredField> Fields { get; set; } = new List<RequiredField>();

        public RequiredFieldGroup(int groupId, string name)
        {
            this.GroupId = groupId;
            this.Name = name;
        }

        /// <summary>
        /// Attaches a handler only to the fields present now. Fields added later through AddField
        /// are not watched unless this is called again, and each further call attaches another
        /// handler to the fields already there.
        /// </summary>
        public void SubscribeToFields()
        {
            foreach (var field in Fields)
            {
                field.PropertyChanged += (obj, args) =>
                {
                    if (args.PropertyName == nameof(field.IsRequired))
                    {
                        if (field.IsRequired)
                        {
                            RequiredFieldManager.Instance.AddField(this.GroupId, field.Name);
                        }
                        else
                        {
                            RequiredFieldManager.Instance.RemoveField(this.GroupId, field.Name);
                        }
                    }
                };
            }
        }

        public void AddField(RequiredField field)
        {
            Fields.Add(field);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class RequiredFieldAttribute : ValidationAttribute
    {
        public int GroupId { get; set; }
        public string Name { get; set; }

        public RequiredFieldAttribute(int groupId, string name)
        {
            this.GroupId = groupId;
            this.Name = name;
        }

        public override bool IsValid(object value)
        {
            // A null value fails only while the manager reports the field as required. An empty
            // string or any other non-null value passes, and nothing fails when the field is not
            // required.
            if (RequiredFieldManager.Instance.IsRequired(this.GroupId, this.Name) && value == null)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Class-level counterpart that carries only a group id and a name and holds no validation
    /// logic of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequiredFieldGroupAttribute : Attribute
    {
        public int GroupId { get; set; }
        public string Name { get; set; }

        public RequiredFieldGroupAttribute(int groupId, string name)
        {
            this.GroupId = groupId;
            this.Name = name;
        }
    }
}
