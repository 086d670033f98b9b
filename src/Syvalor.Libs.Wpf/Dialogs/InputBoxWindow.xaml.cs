/*
 * Builds the input dialog around a new InputBoxWindowViewModel, assigned as DataContext before
 * InitializeComponent so the XAML bindings meet it when they are created.
 */
using System.Windows;

namespace Syvalor.Libs.Wpf.Dialogs
{
    /// <summary>
    /// Interaction logic for InputBoxWindow.xaml
    /// </summary>
    public partial class InputBoxWindow
    {
        public InputBoxWindow(string title, string watermark)
        {
            DataContext = new InputBoxWindowViewModel(title, watermark);
            InitializeComponent();
        }
    }
}
