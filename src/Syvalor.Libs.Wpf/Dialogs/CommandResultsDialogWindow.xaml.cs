/*
 * Code-behind for a dialog that holds a list of arbitrary result objects in Resultados. It
 * implements INotifyPropertyChanged itself and announces each replacement of that list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Syvalor.Libs.Wpf.Dialogs
{
    /// <summary>
    /// Interaction logic for CommandResultsDialogWindow.xaml
    /// </summary>
    public partial class CommandResultsDialogWindow : INotifyPropertyChanged
    {
        private IList<object> _resultados;

        public IList<object> Resultados
        {
            get
            {
                return _resultados;
            }
            set
            {
                _resultados = value;
                // Raised on every assignment, even when the same list is assigned again. Adding to
                // or removing from the list itself raises nothing here.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Resultados)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public CommandResultsDialogWindow()
        {
            InitializeComponent();
        }
    }
}
