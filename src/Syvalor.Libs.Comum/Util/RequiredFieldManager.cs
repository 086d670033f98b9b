/*
 * Keeps a list of (group, field name) pairs marked as required, persisted to required-configs.json
 * through FuncoesUtil. It also uses reflection to build a catalogue of groups and fields from
 * attributes on an assembly's types. The list starts empty, so Load must run before IsRequired or
 * GetFieldGroups for saved choices to count. AddField and RemoveField change only memory until
 * Save is called.
 */
using Newtonsoft.Json;
using Syvalor.Libs.Comum.Attributes;
using Syvalor.Libs.Comum.Extensoes;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Syvalor.Libs.Comum.Util
{
    public class RequiredFieldManager
    {
        List<RequiredFieldItem> _requiredFields;

        static RequiredFieldManager _instance;
        /// <summary>
        /// Created lazily on first access; the public constructor still allows separate instances
        /// with their own lists.
        /// </summary>
        public static RequiredFieldManager Instance => _instance ?? (_instance = new RequiredFieldManager());

        public RequiredFieldManager()
        {
            _requiredFields = new List<RequiredFieldItem>();
        }

        public void Save() => FuncoesUtil.SaveJsonToFile("required-configs.json", _requiredFields);
        /// <summary>
        /// Replaces the whole in-memory list with the file contents, discarding unsaved changes.
        /// </summary>
        public void Load() => _requiredFields = FuncoesUtil.ParseJsonFileFrom<List<RequiredFieldItem>>("required-configs.json");

        public void AddField(int group, string name)
        {
            // Duplicates are ignored, so this method adds each (group, name) pair at most once.
            if (_requiredFields.Any(x => x.Group == group && x.Name == name)) return;
            _requiredFields.Add(new RequiredFieldItem(group, name));
        }

        public void RemoveField(int module, string fieldName)
        {
            var field = _requiredFields.FirstOrDefault(x => x.Group == module && x.Name == fieldName);
            if (field != null) _requiredFields.Remove(field);
        }

        public bool IsRequired(int group, string fieldName) => _requiredFields.Any(x => x.Group == group && x.Name == fieldName);

        public List<RequiredFieldGroup> GetFieldGroups(Assembly assembly)
        {
            var result = new List<RequiredFieldGroup>();
            foreach (var type in assembly.GetTypes())
            {
                var groupAttribute = type.GetCustomAttribute<RequiredFieldGroupAttribute>();
                if (groupAttribute == null) continue;
                // Every type carrying the group attribute yields a group, even when none of its
                // properties has the field attribute.
                var requiredGroup = new RequiredFieldGroup(groupAttribute.GroupId, groupAttribute.Name);
                foreach (var field in type.GetProperties())
                {
                    var fieldAttribute = field.GetCustomAttribute<RequiredFieldAttribute>();
                    if (fieldAttribute == null) continue;
                    var requiredField = new RequiredField(fieldAttribute.Name)
                    {
                        IsRequired = IsRequired(requiredGroup.GroupId, fieldAttribute.Name)
                    };
                    requiredGroup.AddField(requiredField);
                }
                result.Add(requiredGroup);
            }
            return result;
        }
    }
}
