/*
 * Code-behind for a MahApps MetroWindow whose constructor only loads the XAML-defined layout, with
 * no further logic here.
 */
using Prism.Commands;
using Syvalor.Libs.Comum.Attributes;
using Syvalor.Libs.Comum.Util;
using System.Windows;

namespace Syvalor.Libs.Wpf.Components
{
    /// <summary>
    /// Lógica interna para RequiredFieldWindow.xaml
    /// </summary>
    public partial class RequiredFieldWindow : MahApps.Metro.Controls.MetroWindow
    {
        public RequiredFieldWindow()
        {
            InitializeComponent();

        }
    }
}
