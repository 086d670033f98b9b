/*
 * Window that shows a report, with a view model for the given path set as DataContext before its
 * XAML components load.
 */
using MahApps.Metro.Controls;

namespace Metro.WPFReportViewer.Dialogs
{
    /// <summary>
    /// Interaction logic for ReportViewerDialog.xaml
    /// </summary>
    public partial class ReportViewerDialog : MetroWindow
    {
        public ReportViewerDialog(string reportPath)
        {
            DataContext = new ReportViewerDialogViewModel(reportPath);
            InitializeComponent();
        }
    }
}
