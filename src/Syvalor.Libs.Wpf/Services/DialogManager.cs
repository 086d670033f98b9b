/*
 * Shows toasts, modal dialogs and a progress window for the application, and keeps track of the
 * last modal dialog and progress window it opened. Most Show methods first close and clear both
 * tracked windows, then show their own content. ShowProgress, ShowQuestion and
 * ShowRequiredFieldsWindowOnAssemblyOf store their window as the new tracked one. Toasts go
 * through a NotificationManager, which takes its area and lifetime from NotificationOptions. The
 * modal methods that return a value block on ShowDialog and return what their event handlers
 * captured before the window closed. The login, database configuration, selection and input
 * dialogs neither close nor replace the tracked windows.
 */
using Notifications.Wpf;
using Syvalor.Libs.Comum.Configuracoes;
using Syvalor.Libs.Comum.Dialogs;
using Syvalor.Libs.Cqrs.Enums;
using Syvalor.Libs.Cqrs.Interfaces;
using Syvalor.Libs.Wpf.Components;
using Syvalor.Libs.Wpf.Dialogs;
using Syvalor.Libs.Wpf.Interfaces;
using Syvalor.Libs.Wpf.Options;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Syvalor.Libs.Wpf.Services
{
    internal class DialogManager : IDialogManager
    {
        private readonly INotificationManager _notificationsManager;
        private readonly NotificationOptions _notificationOptions;
        private readonly GerenciadorDeConfiguracoes _gerenciadorConfiguracoes;
        private readonly IContainerExtension _container;
        /// <summary>
        /// Set by ShowQuestion and ShowRequiredFieldsWindowOnAssemblyOf. The next method that
        /// clears tracked windows closes it and resets it to null.
        /// </summary>
        private Window _openedWindow;
        /// <summary>
        /// Controller from the latest ShowProgress, kept so that the next clearing call can end
        /// that progress window.
        /// </summary>
        private ProgressDialogController _progressDialog;

        public DialogManager(
            IContainerExtension container,
            NotificationOptions notificationOptions,
            GerenciadorDeConfiguracoes gerenciadorConfiguracoes)
        {
            // Each DialogManager creates its own NotificationManager instead of taking one from
            // the container.
            _notificationsManager = new NotificationManager();
            _notificationOptions = notificationOptions;

            _gerenciadorConfiguracoes = gerenciadorConfiguracoes;
            _container = container;
        }

        public void ShowError(string message, string title = "Erro", string areaName = null)
        {
            // Any tracked dialog or progress window is closed first, so the toast does not appear
            // while an earlier tracked window is still open.
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            // A null areaName falls back to the configured area. OpenTime, which is 30 seconds
            // unless configured, sets how long the toast stays.
            _notificationsManager.Show(
               item: new NotificationContent { Title = title, Message = message, Type = Notifications.Wpf.NotificationType.Error },
               areaName: areaName ?? _notificationOptions.AreaName,
               expirationTime: _notificationOptions.OpenTime);
        }

        public void ShowInformation(string message, string title = "Informaçao", string areaName = null)
        {
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            _notificationsManager.Show(
               item: new NotificationContent { Title = title, Message = message, Type = Notifications.Wpf.NotificationType.Information },
               areaName: areaName ?? _notificationOptions.AreaName,
               expirationTime: _notificationOptions.OpenTime);
        }

        public void ShowSuccess(string message, string title = "Sucesso", string areaName = null)
        {
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            _notificationsManager.Show(
               item: new NotificationContent { Title = title, Message = message, Type = Notifications.Wpf.NotificationType.Success },
               areaName: areaName ?? _notificationOptions.AreaName,
               expirationTime: _notificationOptions.OpenTime);
        }

        public ProgressDialogController ShowProgress(string message, string title = "Executando", Window owner = null)
        {
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            // Centred on the owner when one is given, otherwise on the screen. The login,
            // selection and input dialogs use the same rule.
            var progressWindow = new ProgressDialogWindow(title, message)
            {
                Owner = owner,
                WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner
            };
            var progressController = new ProgressDialogController(progressWindow);
            _progressDialog = progressController;
            // Show, not ShowDialog, is used, so the method returns at once and the caller drives
            // or closes the window through the returned controller.
            progressWindow.Show();
            return progressController;
        }

        public MessageDialogResponse ShowQuestion(string message, string title = "Questão", string positiveButtonText = "_Sim", string negativeButtonText = "Não")
        {
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            // The result stays Incomplete if the window closes without raising
            // DialogResponseChanged.
            MessageDialogResponse response = MessageDialogResponse.Incomplete;
            var window = new MessageDialogWindow(
                MessageDialogType.Question,
                title,
                message,
                positiveButtonText: positiveButtonText,
                negativeButtonText: negativeButtonText)
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            window.DialogResponseChanged += (args) =>
            {
                // A null response is also reported as Incomplete. Either way the handler closes
                // the window, which ends ShowDialog and lets the captured value be returned.
                if (args.HasValue)
                    response = args.Value;
                else
                    response = MessageDialogResponse.Incomplete;
                window.Close();
            };
            // Stored so that the next clearing call can close this dialog.
            _openedWindow = window;
            window.ShowDialog();
            return response;
        }

        public void ShowWarning(string message, string title = "Aviso", string areaName = null)
        {
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            _notificationsManager.Show(
               item: new NotificationContent { Title = title, Message = message, Type = Notifications.Wpf.NotificationType.Warning },
               areaName: areaName ?? _notificationOptions.AreaName,
               expirationTime: _notificationOptions.OpenTime);
        }

        public void ShowRequiredFieldsWindowOnAssemblyOf<T>()
        {
            var assemblyContainingTypeT = System.Reflection.Assembly.GetAssembly(typeof(T));
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            var window = new RequiredFieldWindow()
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                DataContext = new RequiredFieldWindowViewModel(assemblyContainingTypeT)
            };

            _openedWindow = window;
            window.ShowDialog();
        }

        public void ShowLogin(
            Window owner,
            Action<LoginDialogWindow, LoginDialogResponse> onEntrarClicked,
            Action<LoginDialogWindow> onCancelarClicked,
            string title = "Syvalor",
            string subtitle = "Insira os dados de auteticação",
            ILoginDialogUserProvider usersProvider = null)
        {
            // The login dialog touches no tracked window, and its handlers only forward to the
            // caller's callbacks. The window therefore stays open until a callback or the user
            // closes it.
            var loginWindow = new LoginDialogWindow
            {
                Owner = owner,
                UsersProvider = usersProvider,
                LoginTitle = title,
                LoginSubtitle = subtitle,
                WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner
            };

            loginWindow.CancelarClicked += (lWindow) =>
            {
                onCancelarClicked(lWindow);
            };
            loginWindow.EntrarClicked += (lWindow, response) =>
            {
                onEntrarClicked(lWindow, response);
            };

            loginWindow.ShowDialog();
        }

        public void ShowResponses(IEnumerable<ICommandOutput> responses, string title = "Resultados")
        {
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            // Each output becomes an anonymous object holding its Type and its messages joined by
            // newlines; for example, messages "a" and "b" give "a\nb". The results window is not
            // stored in _openedWindow.
            var responseWindow = new CommandResultsDialogWindow
            {
                Title = title,
                Resultados = responses
                    .Select(x => new
                    {
                        Type = x.Type,
                        Message = string.Join("\n", x.Messages)
                    }).ToList<object>(),
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            responseWindow.ShowDialog();
        }

        public void ShowResponses(IList<object> responses, string title = "Resultados")
        {
            if (_openedWindow != null)
            {
                _openedWindow.Close();
                _openedWindow = null;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }

            // The rows are passed to the window unchanged, so their shape must suit the window's
            // bindings.
            var responseWindow = new CommandResultsDialogWindow
            {
                Title = title,
                Resultados = responses,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            responseWindow.ShowDialog();
        }

        public void ShowDatabaseConfiguration(Window owner, Action<ConfiguracaoConexao> testar = null)
        {
            var dbConfigWindow = new DatabaseConfigurationWindow
            {
                Owner = owner,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            // Without testar, TestClicked gets no handler.
            if (testar != null)
                dbConfigWindow.TestClicked += (config) =>
                {
                    testar(config);
                };

            // The window edits the connection of the locally stored configuration. Saving writes
            // the whole configuration back, shows an information message and then shuts the
            // application down.
            var configuracao = _gerenciadorConfiguracoes.RecuperarConfiguracaoLocal();
            dbConfigWindow.DataContext = configuracao.Conexao;
            dbConfigWindow.SaveClicked += (config) =>
            {
                configuracao.Conexao = config;
                _gerenciadorConfiguracoes.Salvar(configuracao);
                MessageBox.Show("Configurações alteradas com sucesso!\nA aplicação sera fechada para que as alterações tenham efeito!", "Sucesso", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                Application.Current.Shutdown();
            };

            dbConfigWindow.ShowDialog();
        }

        public ISelectionItem ShowSelectionItems(Window owner, ISelectionItemProvider provider, string titulo = "JANELA DE SELEÇÃO", int width = 400, string currentText = "")
        {
            // Stays null when the window is closed without the view model raising
            // SelectionConfirmed.
            ISelectionItem selectedItem = null;
            var viewModel = new SelectionWindowViewModel(provider);
            var view = new SelectionWindow(currentText)
            {
                Title = titulo,
                Owner = owner,
                Width = width,
                WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner,
                DataContext = viewModel
            };

            // Closing inside the handler ends ShowDialog, so the captured item is what gets
            // returned.
            viewModel.SelectionConfirmed += (item) =>
            {
                selectedItem = item;
                view.Close();
            };

            view.ShowDialog();

            return selectedItem;
        }

        public (bool ok, string textValue) ShowInputBox(Window owner, string title = "ENTRADA", string watermark = "INSIRA ALGUM VALOR", int width = 400)
        {
            var view = new InputBoxWindow(title, watermark)
            {
                Width = width,
                Owner = owner,
                WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner
            };
            string response = string.Empty;
            var inputConfirmed = false;
            // The view supplies its own view model as DataContext. The handler records the
            // confirmed value and closes the view.
            var vm = (view.DataContext as InputBoxWindowViewModel);
            vm.InputConfirmed += (value) =>
            {
                response = value;
                inputConfirmed = true;
                view.Close();
            };
            view.ShowDialog();
            // If the window is closed without confirming, the result is (false, string.Empty).
            return (inputConfirmed, response);
        }
    }
}
