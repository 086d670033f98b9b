/*
 * Base view model that gives derived view models toast notifications, dialogs, command sending
 * through the mediator, region navigation and UI-thread dispatch, all built on services taken from
 * the container. Command work goes through Proccess or RunProccess. These open a progress dialog,
 * run the work on a pool thread via RunAsync, close the dialog, and report the outcome as a toast
 * or a response dialog. RunAsync clears Habilitado while the work runs and sets it back in a
 * finally block, so views bound to it are disabled only during that time. The constructor resolves
 * four services, so those registrations must exist before any view model is built.
 */
using Notifications.Wpf;
using Prism.Commands;
using Prism.Ioc;
using Prism.Regions;
using Syvalor.Libs.Cqrs.Enums;
using Syvalor.Libs.Cqrs.Interfaces;
using Syvalor.Libs.Comum.Dialogs;
using Syvalor.Libs.Comum.Extensoes;
using Syvalor.Libs.Comum.Util;
using Syvalor.Libs.Mediator.Interfaces;
using Syvalor.Libs.Wpf.Interfaces;
using Syvalor.Libs.Wpf.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Syvalor.Libs.Wpf.Abstracts
{
    public class BaseViewModel : BindableBase
    {
        #region Fields // Propriedades

        protected readonly IContainerExtension _container;
        protected readonly ICommandMediator _mediator;
        protected readonly IDialogManager _dialogManager;

        /// <summary>
        /// Created directly in the constructor rather than resolved, so each view model instance
        /// has its own manager.
        /// </summary>
        private readonly INotificationManager _notificationManager;
        private readonly IRegionManager _regionManager;
        private readonly NotificationOptions _notificationOptions;

        /// <summary>
        /// Starts true. RunAsync sets it false while work runs and back to true afterwards; the
        /// WithoutDisable variants never touch it.
        /// </summary>
        private bool _habilitado = true;
        public bool Habilitado
        {
            get => _habilitado;
            set => SetAndNotifyProperties(ref _habilitado, value, nameof(Habilitado));
        }

        /// <summary>
        /// Used as the parent of the input box in GetInput and as the first choice of dispatcher in
        /// Dispatch. When it is null, Dispatch falls back to the application dispatcher.
        /// </summary>
        protected Window Owner { get; set; }

        #endregion Fields // Propriedades

        #region Construtor

        /// <summary>
        /// Inicia uma nova instancia com o container dependency injection.
        /// </summary>
        /// <param name="container">Container do sistema para injeção de dependência.</param>
        public BaseViewModel(IContainerExtension container)
        {
            _container = container;
            // Each service is resolved once here and kept for the lifetime of the view model.
            _mediator = _container.Resolve<ICommandMediator>();
            _regionManager = _container.Resolve<IRegionManager>();
            _dialogManager = _container.Resolve<IDialogManager>();
            _notificationOptions = _container.Resolve<NotificationOptions>();

            _notificationManager = new NotificationManager();
        }

        #endregion Construtor

        #region Métodos protegidos
        /// <summary>
        /// Maps the response type to a toast of the same kind. Any other type returns without
        /// showing anything. The title is passed as null, so the default title for that type is
        /// used.
        /// </summary>
        protected void Notificate(ICommandOutput response, string notificationArea = null, int? notificationOpenTimeInSeconds = null)
        {
            switch (response.Type)
            {
                default:
                    return;

                case ECommandOutputType.Information:
                    Notificate(response.Messages, NotificationType.Information, notificationArea, null, notificationOpenTimeInSeconds);
                    break;

                case ECommandOutputType.Success:
                    Notificate(response.Messages, NotificationType.Success, notificationArea, null, notificationOpenTimeInSeconds);
                    break;

                case ECommandOutputType.Error:
                    Notificate(response.Messages, NotificationType.Error, notificationArea, null, notificationOpenTimeInSeconds);
                    break;

                case ECommandOutputType.Warning:
                    Notificate(response.Messages, NotificationType.Warning, notificationArea, null, notificationOpenTimeInSeconds);
                    break;
            }
        }

        /// <summary>
        /// Shows a batch of responses together in one dialog rather than as separate toasts.
        /// </summary>
        protected void Notificate(IEnumerable<ICommandOutput> response, string title = null)
        {
            _dialogManager.ShowResponses(response, title);
        }

        private void Notificate(string message, NotificationType type = NotificationType.Information,
            string notificationArea = null, string title = null, int? notificationOpenTimeInSeconds = null)
        {
            // Without a title argument these four types get a default title.
            switch (type)
            {
                case NotificationType.Error:
                    title = title ?? "Erro";
                    break;
                case NotificationType.Warning:
                    title = title ?? "Aviso";
                    break;
                case NotificationType.Success:
                    title = title ?? "Sucesso";
                    break;
                case NotificationType.Information:
                    title = title ?? "Informação";
                    break;
            }

            // The area falls back to NotificationOptions.AreaName and the duration to OpenTime.
            // For example, passing 5 gives TimeSpan.FromSeconds(5) instead of the configured time.
            _notificationManager.Show(new NotificationContent()
            {
                Title = title,
                Message = message,
                Type = type
            }, notificationArea ?? _notificationOptions.AreaName, notificationOpenTimeInSeconds.HasValue
            ? TimeSpan.FromSeconds(notificationOpenTimeInSeconds.Value) : _notificationOptions.OpenTime);
        }
        private void Notificate(string[] messages, NotificationType type = NotificationType.Information,
            string notificationArea = null, string title = null, int? notificationOpenTimeInSeconds = null)
        {
            // Messages are joined one per line; an empty array gives an empty message.
            Notificate(string.Join("\n", messages), type, notificationArea, title, notificationOpenTimeInSeconds);
        }

        /// <summary>
        /// The four wrappers differ only in the notification type they fix. A null title picks the
        /// default title for that type.
        /// </summary>
        protected void NotificateError(string message, string notificationArea = null, string title = null, int? notificationOpenTimeInSeconds = null)
        {
            Notificate(message, NotificationType.Error, notificationArea, title, notificationOpenTimeInSeconds);
        }
        protected void NotificateSuccess(string message, string notificationArea = null, string title = null, int? notificationOpenTimeInSeconds = null)
        {
            Notificate(message, NotificationType.Success, notificationArea, title, notificationOpenTimeInSeconds);
        }
        protected void NotificateInformation(string message, string notificationArea = null, string title = null, int? notificationOpenTimeInSeconds = null)
        {
            Notificate(message, NotificationType.Information, notificationArea, title, notificationOpenTimeInSeconds);
        }
        protected void NotificateWarning(string message, string notificationArea = null, string title = null, int? notificationOpenTimeInSeconds = null)
        {
            Notificate(message, NotificationType.Warning, notificationArea, title, notificationOpenTimeInSeconds);
        }

        /// <summary>
        /// Returns the dialog manager's result unchanged. The underscore in the button texts marks
        /// a WPF access key.
        /// </summary>
        protected MessageDialogResponse Questionate(string message, string title = "Questão", string positiveButtonText = "_Sim", string negativeButtonText = "_Não")
            => _dialogManager.ShowQuestion(message, title, positiveButtonText, negativeButtonText);

        /// <summary>
        /// The input box is parented to Owner, which stays null unless a derived class sets it.
        /// </summary>
        protected (bool isValid, string message) GetInput(string title, string watermark, int width = 400)
            => _dialogManager.ShowInputBox(this.Owner, title, watermark, width);

        /// <summary>
        /// Sends one command and reports the response as a toast. On any exception, the message is
        /// shown as an error toast, the exception is logged, and null is returned, so callers must
        /// check for null.
        /// </summary>
        protected async Task<ICommandOutput> Proccess<T>(T command,
            string message = "Processando...", bool notificate = true, string notificationArea = null, int? notificationOpenTimeInSeconds = null)
            where T : class, ICommandInput
        {
            var dialog = _dialogManager.ShowProgress(message, "Aguarde");
            ICommandOutput response = null;

            try
            {
                // RunAsync keeps Habilitado false until the mediator's task completes.
                response = await RunAsync(() => _mediator.Send(command));
    
                dialog.Close();

                // Responses of a type outside the four mapped kinds produce no toast here.
                if (notificate)
                    Notificate(response, notificationArea, notificationOpenTimeInSeconds);
               
            }
            catch (Exception ex)
            {
                NotificateError(ex.Message, notificationArea, null, notificationOpenTimeInSeconds);
                ex.ToLog();
            }
            finally
            {
                // Runs on the failure path as well, so the progress dialog is closed even when the
                // send throws.
                dialog.Close();
            }

            return response;
        }

        /// <summary>
        /// Sends a batch of commands. The mediator yields one task per command, and the results are
        /// collected into a list.
        /// </summary>
        protected async Task<List<ICommandOutput>> Proccess<T>(IEnumerable<T> command,
            string message = "Processando...", bool notificate = true, string responseTitle = "Respostas", string notificationArea = null, int? notificationOpenTimeInSeconds = null)
            where T : class, ICommandInput
        {
            var dialog = _dialogManager.ShowProgress(message, "Aguarde");
            try
            {
                var responses = await RunAsync(async () =>
                {
                    var outputs = new List<ICommandOutput>();
                    // Each task is awaited before the next is read, so outputs keep the order of
                    // the mediator's sequence.
                    foreach (var commandOutput in _mediator.Send(command))
                    {
                        outputs.Add(await commandOutput);
                    }
                    return outputs;
                });
                // The batch appears in one dialog titled responseTitle. notificationArea and the
                // open time apply only to the error toast.
                if (notificate)
                    Notificate(responses, responseTitle);

                return responses;
            }
            catch (Exception ex)
            {
                NotificateError(ex.Message, notificationArea, null, notificationOpenTimeInSeconds);
                ex.ToLog();
                // Outputs gathered before the exception are discarded, and the caller gets null.
                return null;
            }
            finally
            {
                dialog.Close();
            }
        }

        /// <summary>
        /// Runs a plain action under the same progress dialog. Unlike Proccess, it rethrows after
        /// the error toast and does not log, so the caller must handle the exception.
        /// </summary>
        protected async Task RunProccess(Action action,
            string message = "Processando...", string notificationArea = null, int? notificationOpenTimeInSeconds = null)
        {
            var dialog = _dialogManager.ShowProgress(message, "Aguarde");
            try
            {
                await RunAsync(() => { action(); });
            }
            catch (Exception ex)
            {
                NotificateError(ex.Message, notificationArea, null, notificationOpenTimeInSeconds);
                throw;
            }
            finally
            {
                dialog.Close();
            }
        }

        #endregion Métodos protegidos

        #region Comandos

        /// <summary>
        /// Each read builds a new command. Its string parameter is the navigation target inside the
        /// region named MainRegion.
        /// </summary>
        public ICommand Navigate
        {
            get => new DelegateCommand<string>((page) =>
            {
                _regionManager.RequestNavigate("MainRegion", page);
            });
        }

        /// <summary>
        /// Steps the MainRegion navigation journal back one entry.
        /// </summary>
        public ICommand NavigateBack
        {
            get => new DelegateCommand(() =>
            {
                _regionManager.Regions["MainRegion"].NavigationService.Journal.GoBack();
            });
        }

        /// <summary>
        /// Closes whichever Window is passed as the command parameter.
        /// </summary>
        public ICommand Close
        {
            get => new DelegateCommand<Window>((window) =>
            {
                window.Close();
            });
        }

        #endregion Comandos
        /// <summary>
        /// Runs the function on a pool thread with Habilitado false until it finishes. The finally
        /// block restores it even when the function throws, and the exception still reaches the
        /// awaiting caller.
        /// </summary>
        protected Task<T> RunAsync<T>(Func<Task<T>> func)
        {
            return Task.Run(async () =>
            {
                try
                {
                    Habilitado = false;
                    return await func();
                }
                catch
                {
                    throw; 
                }
                finally
                {
                    Habilitado = true;
                }
            });
        }
        protected Task RunAsync(Action func)
        {
            return Task.Run(async () =>
            {
                try
                {
                    Habilitado = false;
                    // The action runs on a further pool task that is awaited, so Habilitado stays
                    // false until the action completes.
                    await Task.Run(() => { func(); });
                }
                catch
                {
                    throw;
                }
                finally
                {
                    Habilitado = true;
                }
            });
        }

        /// <summary>
        /// Same as RunAsync but leaves Habilitado untouched, so the view stays enabled while the
        /// work runs.
        /// </summary>
        protected Task<T> RunAsyncWithoutDisable<T>(Func<Task<T>> func)
        {          
            return Task.Run(async () =>
            {
                try
                {
                    return await func();
                }
                catch
                {
                    throw;
                }
            });
        }
        protected Task RunAsyncWithoutDisable(Action func)
        {
            return Task.Run(async () =>
            {
                try
                {
                    await Task.Run(() => { func(); });
                }
                catch
                {
                    throw;
                }
            });
        }



        /// <summary>
        /// Invokes the action synchronously on Owner's dispatcher, or on the application's when
        /// Owner is null. If neither dispatcher exists, the action does not run.
        /// </summary>
        protected void Dispatch(Action action)
        {
            if (Owner?.Dispatcher is { } dispatcher)
                dispatcher.Invoke(action);
            else
                Application.Current?.Dispatcher?.Invoke(action);
        }
        
        /// <summary>
        /// Uses the same choice of dispatcher and returns the action's result after it has run.
        /// </summary>
        protected T Dispatch<T>(Func<T> action)
        {
            if (Owner?.Dispatcher is { } dispatcher)
                return dispatcher.Invoke(action);

            return Application.Current.Dispatcher.Invoke(action);
        }
    }
}
