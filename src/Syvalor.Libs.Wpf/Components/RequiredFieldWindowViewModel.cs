/*
 * View model that loads the required-field groups for an assembly from the RequiredFieldManager
 * singleton and subscribes each group to its fields. Salvar saves through that same manager and
 * then closes the window passed as the command parameter.
 */
using Prism.Commands;
using Syvalor.Libs.Comum.Attributes;
using Syvalor.Libs.Comum.Util;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Syvalor.Libs.Wpf.Components
{
    public class RequiredFieldWindowViewModel : BindableBase
    {
        public ObservableCollection<RequiredFieldGroup> Groups { get; set; } = new ObservableCollection<RequiredFieldGroup>();

        public RequiredFieldWindowViewModel(Assembly assembly)
        {
            Groups.AddRange(RequiredFieldManager.Instance.GetFieldGroups(assembly));
            foreach (var group in Groups)
            {
                group.SubscribeToFields();
            }
        }

        /// <summary>
        /// Each read of the property builds a new command.
        /// </summary>
        public ICommand Salvar => new DelegateCommand<Window>((window) =>
        {
            RequiredFieldManager.Instance.Save();
            window.Close();
        });

    }
}
