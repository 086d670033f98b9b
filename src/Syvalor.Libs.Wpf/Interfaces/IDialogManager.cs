/*
 * Declares the dialog operations a WPF client can request, with preset titles as defaults.
 * Questions, item selection and text input return the user's answer directly, while login reports
 * through callbacks the caller supplies.
 */
using Syvalor.Libs.Comum.Configuracoes;
using Syvalor.Libs.Comum.Dialogs;
using Syvalor.Libs.Cqrs.Interfaces;
using Syvalor.Libs.Wpf.Dialogs;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Syvalor.Libs.Wpf.Interfaces
{
    public interface IDialogManager
    {
        void ShowError(string message, string title = "Erro", string areaName = null);

        void ShowInformation(string message, string title = "Informação", string areaName = null);

        void ShowWarning(string message, string title = "Aviso", string areaName = null);

        void ShowSuccess(string message, string title = "Sucesso", string areaName = null);

        /// <summary>
        /// The overloads differ by parameter type: a List&lt;ICommandOutput&gt; binds here, because
        /// IList&lt;T&gt; is invariant and cannot accept it as IList&lt;object&gt;.
        /// </summary>
        void ShowResponses(IEnumerable<ICommandOutput> responses, string title = "Resultados");

        void ShowResponses(IList<object> responses, string title = "Resultados");

        /// <summary>
        /// The underscores in the default button texts are WPF access-key markers when the text is
        /// shown as button content.
        /// </summary>
        MessageDialogResponse ShowQuestion(string message, string title = "Questão", string positiveButtonText = "_Sim", string negativeButtonText = "_Não");

        ProgressDialogController ShowProgress(string message, string title = "Aguarde", Window owner = null);

        void ShowRequiredFieldsWindowOnAssemblyOf<T>();

        /// <summary>
        /// Returns nothing; the confirm callback receives the login window and its response, and
        /// the close callback receives only the window.
        /// </summary>
        void ShowLogin(Window owner, Action<LoginDialogWindow, LoginDialogResponse> onEntrarClicked, Action<LoginDialogWindow> onCloseClicked, string title = "Syvalor", string subtitle = "Insira os dados de autenticação", ILoginDialogUserProvider usersProvider = null);

        void ShowDatabaseConfiguration(Window owner, Action<ConfiguracaoConexao> testar = null);

        ISelectionItem ShowSelectionItems(Window owner, ISelectionItemProvider provider, string titulo = "JANELA DE SELEÇÃO", int width = 400, string currentText = "");

        (bool ok, string textValue) ShowInputBox(Window owner, string title = "ENTRADA", string watermark = "INSIRA ALGUM VALOR", int width = 400);
    }
}
