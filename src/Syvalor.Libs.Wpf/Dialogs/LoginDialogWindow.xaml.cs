/*
 * Login window that holds the typed username and password and fills Users with suggestions from an
 * optional provider as the username changes. It reports the user's choice through events instead
 * of closing itself. Entrar raises EntrarClicked with a LoginDialogResponse built from the current
 * Username and Password, Cancelar raises CancelarClicked, and the subscribers decide what happens
 * to the window. The focus commands and SetUsername move keyboard focus between the suggestion
 * list, the password box and the Entrar button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Syvalor.Libs.Comum.Dialogs;
using Syvalor.Libs.Comum.Eventss;
using Syvalor.Libs.Comum.Extensoes;
using MahApps.Metro.Controls;

namespace Syvalor.Libs.Wpf.Dialogs
{
    /// <summary>
    /// Interaction logic for LoginDialogWindow.xaml
    /// </summary>
    public partial class LoginDialogWindow : MetroWindow, INotifyPropertyChanged
    {
        private IEnumerable<LoginDialogUser> _users;
        private string _username;
        private string _password;
        private string _loginTitle;
        private string _loginSubtitle;

        public event PropertyChangedEventHandler PropertyChanged;

        public event SyvalorEventHandler<LoginDialogWindow, LoginDialogResponse> EntrarClicked;

        public event SyvalorEventHandler<LoginDialogWindow> CancelarClicked;

        public IEnumerable<LoginDialogUser> Users
        {
            get => _users;
            set
            {
                _users = value;
                NotifyPropertyChanged(this, x => x.Users);
            }
        }

        public string Username
        {
            get => _username;
            set
            {
                _username = value;
                NotifyPropertyChanged(this, x => x.Username);
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                NotifyPropertyChanged(this, x => x.Password);
            }
        }

        public string LoginTitle
        {
            get => _loginTitle;
            set
            {
                _loginTitle = value;
                NotifyPropertyChanged(this, x => x.LoginTitle);
            }
        }

        public string LoginSubtitle
        {
            get => _loginSubtitle;
            set
            {
                _loginSubtitle = value;
                NotifyPropertyChanged(this, x => x.LoginSubtitle);
            }
        }

        public ILoginDialogUserProvider UsersProvider { get; set; }

        /// <summary>
        /// Takes the property name from a member-access lambda, so x =&gt; x.Users raises
        /// PropertyChanged for "Users". A lambda whose body is not a member access leaves the cast
        /// null and the call throws.
        /// </summary>
        private void NotifyPropertyChanged<T, R>(T obj, Expression<Func<T, R>> expression)
        {
            var name = (expression.Body as MemberExpression).Member.Name;
            PropertyChanged?.Invoke(obj, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Exposes the named XAML controls to code outside the window.
        /// </summary>
        public System.Windows.Controls.PasswordBox GetPasswordTextBox()
        {
            return PasswordTextBox;
        }

        public System.Windows.Controls.TextBox GetUsernameTextBox()
        {
            return UsernameTextBox;
        }

        public LoginDialogWindow()
        {
            InitializeComponent();

            // The TextBox updates Username on every keystroke, so each change asks the provider
            // for suggestions and replaces Users; with no provider the list stays as it is. An
            // answer for text that has changed since is dropped, and provider errors are logged.
            PropertyChanged += async (sender, args) =>
            {
                if (args.PropertyName != nameof(Username))
                    return;

                try
                {
                    // The text is captured before the await so it can be compared with Username
                    // once the provider answers. For example, typing "ab" and then "abc" starts
                    // two lookups; if the "ab" answer arrives last, username is "ab" while
                    // Username is "abc", so that answer is ignored.
                    var username = Username;
                    if (UsersProvider != null)
                    {
                        var users = await UsersProvider.GetUsers(username);
                        if (username == Username)
                            Users = users;
                    }
                }
                catch (Exception e)
                {
                    e.ToLog();
                }
            };
        }

        /// <summary>
        /// Each get builds a new DelegateCommand. These commands hold no state, so a fresh instance
        /// behaves the same as the last one.
        /// </summary>
        public ICommand UserListBoxFocus => new DelegateCommand(() => { UsersListBox.Focus(); });

        public ICommand EntrarButtonFocus => new DelegateCommand(() => { ButtonEntrar.Focus(); });

        /// <summary>
        /// Accepts either a raw string or a LoginDialogUser, and setting Username here also starts
        /// a new suggestion lookup. Any other value leaves Username unchanged, but focus still
        /// moves to the password box.
        /// </summary>
        public ICommand SetUsername => new DelegateCommand<object>(value =>
        {
            if (value is string usernameString) Username = usernameString;
            if (value is LoginDialogUser usernameObj) Username = usernameObj.Username;

            PasswordTextBox.Focus();
        });

        /// <summary>
        /// Neither Cancelar nor Entrar closes the window: both only raise their events, and with no
        /// subscribers nothing happens.
        /// </summary>
        public ICommand Cancelar => new DelegateCommand(() => { CancelarClicked?.Invoke(this); });

        public ICommand Entrar =>
            new DelegateCommand(() =>
            {
                EntrarClicked?.Invoke(this, new LoginDialogResponse
                {
                    Username = Username,
                    Password = Password
                });
            });
    }
}
