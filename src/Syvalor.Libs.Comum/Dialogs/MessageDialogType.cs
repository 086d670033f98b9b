namespace Syvalor.Libs.Comum.Dialogs
{
    /// <summary>
    /// Kind of message shown, which determines the dialog's presentation.
    /// </summary>
    public enum MessageDialogType
    {
        Information,
        Question,
        Warning,
        Error
    }

    /// <summary>
    /// The user's answer to a dialog, either confirming or declining; Incomplete when it closed without one.
    /// </summary>
    public enum MessageDialogResponse
    {
        Positive,
        Negative,
        Incomplete
    }
}
