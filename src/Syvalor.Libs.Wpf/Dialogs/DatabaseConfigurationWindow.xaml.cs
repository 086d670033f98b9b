/*
 * Code-behind for a connection-settings dialog that neither saves nor tests anything itself. The
 * Save and Test buttons pass the window's DataContext, cast to ConfiguracaoConexao, to whoever
 * subscribed to SaveClicked or TestClicked. The exit button only closes the window.
 */
using Syvalor.Libs.Comum.Configuracoes;
using Syvalor.Libs.Comum.Eventss;
using System.Windows;

namespace Syvalor.Libs.Wpf.Dialogs
{
    /// <summary>
    /// Interaction logic for DatabaseConfigurationWindow.xaml
    /// </summary>
    public partial class DatabaseConfigurationWindow
    {
        public SyvalorEventHandler<ConfiguracaoConexao> SaveClicked;
        public SyvalorEventHandler<ConfiguracaoConexao> TestClicked;

        public DatabaseConfigurationWindow()
        {
            InitializeComponent();
        }

        private void SalvarClick(object sender, RoutedEventArgs e)
        {
            // The cast gives null when the DataContext is not a ConfiguracaoConexao, so
            // subscribers must accept a null argument.
            SaveClicked?.Invoke(DataContext as ConfiguracaoConexao);
        }

        private void TestarClick(object sender, RoutedEventArgs e)
        {
            TestClicked?.Invoke(DataContext as ConfiguracaoConexao);
        }

        private void SairClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
