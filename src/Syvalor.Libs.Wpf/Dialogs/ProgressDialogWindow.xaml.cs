/*
 * Window that shows a title and a changeable message; ProgressDialogController drives it and keeps
 * the user from closing it.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using MahApps.Metro.Controls;

namespace Syvalor.Libs.Wpf.Dialogs
{
    /// <summary>
    /// Interaction logic for ProgressDialogWindow.xaml
    /// </summary>
    public partial class ProgressDialogWindow : MetroWindow, INotifyPropertyChanged
    {
        private string _message;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                NotifyPropertyChanged(this, x => x.Message);
            }
        }

        /// <summary>
        /// Title and Message are set before InitializeComponent, so the XAML bindings pick them up
        /// when they are created. Later Message changes reach the view through PropertyChanged.
        /// </summary>
        public ProgressDialogWindow(string title, string message)
        {
            Title = title;
            Message = message;

            InitializeComponent();
        }

        public void NotifyPropertyChanged<T, R>(T obj, Expression<Func<T, R>> expression)
        {
            var name = (expression.Body as MemberExpression).Member.Name;
            PropertyChanged?.Invoke(obj, new PropertyChangedEventArgs(name));
        }
    }
}
