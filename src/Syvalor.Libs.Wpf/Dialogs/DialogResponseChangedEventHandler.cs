/*
 * Handler signature that carries a dialog's new response, which is nullable and so may be absent.
 */
using Syvalor.Libs.Comum.Dialogs;

namespace Syvalor.Libs.Wpf.Dialogs
{
    public delegate void DialogResponseChangedEventHandler(MessageDialogResponse? response);
}
