/*
 * Message box window with bindable text, button captions and MessageDialogType, all set in the
 * constructor. The pressed button's response leaves through the SetResponse command.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Syvalor.Libs.Comum.Dialogs;
using Syvalor.Libs.Comum.Extensoes;
using MahApps.Metro.Controls;

namespace Syvalor.Libs.Wpf.Dialogs
{
    /// <summary>
    /// Interaction logic for MessageDialogWindow.xaml
    /// </summary>
    public partial class MessageDialogWindow : MetroWindow, INotifyPropertyChanged
    {
        private string _message;
        private string _positiveButtonText;
        private string _negativeButtonText;
        private MessageDialogType _type;

        public event DialogResponseChangedEventHandler DialogResponseChanged;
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

        public string PositiveButtonText
        {
            get => _positiveButtonText;
            set
            {
                _positiveButtonText = value;
                NotifyPropertyChanged(this, x => x.PositiveButtonText);
            }
        }

        public string NegativeButtonText
        {
            get => _negativeButtonText;
            set
            {
                _negativeButtonText = value;
                NotifyPropertyChanged(this, x => x.NegativeButtonText);
            }
        }

        /// <summary>
        /// In the XAML, the negative button is visible only when Type is Question.
        /// </summary>
        public MessageDialogType Type
        {
            get => _type;
            set
            {
                _type = value;
                NotifyPropertyChanged(this, x => x.Type);
            }
        }

        /// <summary>
        /// Properties are assigned before InitializeComponent, so the bindings created there read
        /// the final values. The captions default to "Ok" and "No".
        /// </summary>
        public MessageDialogWindow(MessageDialogType type, string title, string message, string positiveButtonText = "Ok",
            string negativeButtonText = "No")
        {
            Type = type;
            Title = title;
            Message = message;
            PositiveButtonText = positiveButtonText;
            NegativeButtonText = negativeButtonText;

            InitializeComponent();
        }

        /// <summary>
        /// For Question the choice goes out through DialogResponseChanged and the window stays open.
        /// Any other type just closes, ignoring which button was pressed.
        /// </summary>
        public ICommand SetResponse => new DelegateCommand<MessageDialogResponse?>(response =>
        {
            if (Type == MessageDialogType.Question)
            {
                DialogResponseChanged?.Invoke(response);
            }
            else
            {
                Close();
            }
        });

        /// <summary>
        /// Uses the same member-name lookup as the other dialogs: x =&gt; x.Message raises
        /// "Message". The lambda body must be a property access, or the cast yields null and the
        /// call throws.
        /// </summary>
        public void NotifyPropertyChanged<T, R>(T obj, Expression<Func<T, R>> expression)
        {
            var name = (expression.Body as MemberExpression).Member.Name;
            PropertyChanged?.Invoke(obj, new PropertyChangedEventArgs(name));
        }
    }
}
