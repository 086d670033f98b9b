/*
 * Window for choosing an export format from a bindable list of rendering extensions. Confirming
 * passes the selected item to ExportConfirmed subscribers. Replacing RenderingExtensions raises
 * PropertyChanged, so bound controls see the new list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Reporting.WinForms;
using Metro.WPFReportViewer.Events;

namespace Metro.WPFReportViewer.Windows
{
    /// <summary>
    /// Interaction logic for ReportViewerExport.xaml
    /// </summary>
    public partial class ReportViewerExport : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty collection rather than null.
        /// </summary>
        private ObservableCollection<RenderingExtension> _renderingExtensions = new ObservableCollection<RenderingExtension>();
        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<RenderingExtension> RenderingExtensions
        {
            get => _renderingExtensions;
            set
            {
                _renderingExtensions = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RenderingExtensions)));
            }
        }

        internal event WPFReportViewerEventHandler<RenderingExtension> ExportConfirmed ;

        public ReportViewerExport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With no selection, or a selection that is not a RenderingExtension, the click does
        /// nothing. Confirming does not close the window.
        /// </summary>
        private void ClickConfirmar(object sender, RoutedEventArgs e)
        {
            var renderExtension = CbRenderingExtension.SelectedItem as RenderingExtension;
            if (renderExtension == null)
            {
                return;
            }
            ExportConfirmed.Invoke(renderExtension);
        }

    }
}
