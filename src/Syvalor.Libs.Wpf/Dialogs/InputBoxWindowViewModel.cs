/*
 * View model for a single-line input dialog with a title, the typed input, a width defaulting to
 * 350 and a watermark, each raising change notification through BindableBase when set. Confirm
 * raises InputConfirmed with the current Input and does not close anything, so the subscriber
 * decides what happens next. Close shuts whatever Window arrives as its command parameter.
 */
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Syvalor.Libs.Comum.Eventss;
using Syvalor.Libs.Comum.Util;

namespace Syvalor.Libs.Wpf.Dialogs
{
    public class InputBoxWindowViewModel : BindableBase
    {
        public event SyvalorEventHandler<string> InputConfirmed;

        private string _title;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                NotifyPropertyChanged(this, x => x.Title);
            }
        }

        private string _input;
        public string Input
        {
            get
            {
                return _input;
            }
            set
            {
                _input = value;
                NotifyPropertyChanged(this, x => x.Input);
            }
        }

        private int _width = 350;
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                NotifyPropertyChanged(this, x => x.Width);
            }
        }


        private string _watermark;
        public string Watermark
        {
            get
            {
                return _watermark;
            }
            set
            {
                _watermark = value;
                NotifyPropertyChanged(this, x => x.Watermark);
            }
        }

        public InputBoxWindowViewModel(string title, string watermark)
        {
            Title = title;
            Watermark = watermark;
        }

        public ICommand Confirm
        {
            get
            {
                // Each read of the property builds a fresh command. Input is read when the command
                // runs, not when it is built, so the latest typed text is sent.
                return new DelegateCommand(() =>
                {
                    InputConfirmed?.Invoke(Input);
                });
            }
        }

        public ICommand Close
        {
            get
            {
                // The view model keeps no reference to its window, so the window has to come in as
                // the command parameter.
                return new DelegateCommand<Window>(window =>
                {
                    window.Close();
                });
            }
        }
    }
}
