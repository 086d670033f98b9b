using System.Windows;

namespace Syvalor.Libs.Wpf.Components
{
    /// <summary>
    /// Lógica interna para DynamicFilter.xaml
    /// </summary>
    public partial class DynamicFilter : Window
    {
        /// <summary>
        /// Only loads the XAML markup; this window holds no logic of its own.
        /// </summary>
        public DynamicFilter()
        {
            InitializeComponent();
        }
    }
}
