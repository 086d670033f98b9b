/*
 * Keeps a progress window open until code calls Close. The window's Closing event is cancelled, so
 * the user cannot dismiss it, and SetMessage updates its text in the meantime.
 */
using System.Windows;

namespace Syvalor.Libs.Wpf.Dialogs
{
    public class ProgressDialogController
    {
        private readonly ProgressDialogWindow _progressWindow;

        public ProgressDialogController(ProgressDialogWindow progressWindow)
        {
            _progressWindow = progressWindow;

            _progressWindow.Closing += PreventWindowOfClosing;
        }

        private void PreventWindowOfClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        public void SetMessage(string message)
        {
            if (_progressWindow != null)
                _progressWindow.Message = message;
        }

        public void Close()
        {
            if (_progressWindow != null)
            {
                // The handler must come off first; otherwise it would cancel this Close call as
                // well.
                _progressWindow.Closing -= PreventWindowOfClosing;
                _progressWindow.Close();
            }
        }
    }
}
