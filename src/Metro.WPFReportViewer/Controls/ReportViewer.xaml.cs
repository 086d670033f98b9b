/*
 * Hosts the WinForms report viewer inside a WPF user control. Report path, data sources and
 * parameters are bindable dependency properties, and WPF buttons drive paging, zoom, print and
 * export. Each property callback copies its value into the wrapped viewer's local report.
 * Assigning data sources raises the internal DataSourceChanged event, which refreshes; assigning a
 * path raises ReportPathChanged, which reapplies the parameters. ActualPage and ActualZoom have no
 * backing fields: they read the wrapped viewer live and are announced through PropertyChanged
 * after each page or zoom move made here or inside the viewer.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Metro.WPFReportViewer.Events;

namespace Metro.WPFReportViewer.Controls
{
    /// <summary>
    /// Interaction logic for ReportViewer.xaml
    /// </summary>
    public partial class ReportViewer : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {

    /// <summary>
    /// Raised after the wrapped local report takes a new path; the constructor's handler reapplies
    /// the current parameters.
    /// </summary>
    internal event WPFReportViewerEventHandler<object> ReportPathChanged;

    /// <summary>
    /// Raised after the wrapped report's data sources are rebuilt; the constructor's handler
    /// refreshes the report.
    /// </summary>
    internal event WPFReportViewerEventHandler<object> DataSourceChanged;

    public event WPFReportViewerExporEventHandler ExportCompleted;

    public event WPFReportViewerPrintEventHandler PrintCompleted;

    public event WPFReportViewerCancelExporEventHandler ExportCanceled;

    public event WPFReportViewerCancelPrintEventHandler PrintCanceled;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Falls back to page 1 while the wrapped viewer is null.
    /// </summary>
    public int ActualPage => WFReportViewer?.CurrentPage ?? 1;
    
    public int ActualZoom => WFReportViewer?.ZoomPercent ?? 100;

        public ObservableCollection<ReportParameter> Parameters
        {
            get => (ObservableCollection<ReportParameter>)GetValue(ParametersProperty);
            set => SetValue(ParametersProperty, value);
        }

        public string ReportPath
        {
            get => (string)GetValue(ReportPathProperty);
            set => SetValue(ReportPathProperty, value);
        }

        public ObservableCollection<ReportDataSource> DataSource
        {
            get => (ObservableCollection<ReportDataSource>)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }
        
        public ReportViewer()
        {
            InitializeComponent();
            
            // Data source changes refresh at once; Refresh itself does nothing until a report path
            // also exists.
            DataSourceChanged += obj => Refresh();

            // A newly loaded path gets the current parameters again; a null or empty parameter
            // collection is skipped.
            ReportPathChanged += obj =>
            {
                if (Parameters == null || !Parameters.Any())
                {
                    return;
                }
                WFReportViewer.LocalReport.SetParameters(Parameters);
            };
            
            // The 100 ms wait runs on a pool thread and the continuation resumes on the UI
            // context, so ActualPage is read only after this viewer event has finished.
            WFReportViewer.PageNavigation += async (obj, args) =>
            {
                await Task.Run(() => System.Threading.Thread.Sleep(100));
                NotifyPropertyChanged(nameof(ActualPage));
            };

            // The same deferred notification, for zoom changes made inside the wrapped viewer.
            WFReportViewer.ZoomChange += async (obj, args) =>
            {
                await Task.Run(() => System.Threading.Thread.Sleep(100));
                NotifyPropertyChanged(nameof(ActualZoom));
            };
            
            // Starts fitted to page width with ZoomPercent at 100. That is the value ActualZoom
            // first announces and the base the zoom buttons step from once they switch to Percent
            // mode.
            WFReportViewer.ZoomMode = ZoomMode.PageWidth;
            WFReportViewer.ZoomPercent = 100;
            NotifyPropertyChanged(nameof(ActualZoom));
            
            WFReportViewer.ShowPageNavigationControls = true;
            WFReportViewer.SetDisplayMode(DisplayMode.PrintLayout);
        }

        #region Exports

        /// <summary>
        /// Each export handler passes a rendering format name for LocalReport.Render and the file
        /// extension used in the save dialog filter.
        /// </summary>
        private void ExportarPdf(object sender, RoutedEventArgs e)
        {
            Export("PDF", "pdf");
        }

        private void ExportarXls(object sender, RoutedEventArgs e)
        {
            Export("Excel", "xls");
        }

        private void ExportarXlsx(object sender, RoutedEventArgs e)
        {
            Export("EXCELOPENXML", "xlsx");
        }

        private void ExportarDoc(object sender, RoutedEventArgs e)
        {
            Export("Word", "doc");
        }

        private void ExportarDocx(object sender, RoutedEventArgs e)
        {
            Export("WORDOPENXML", "docx");
        }

        private void ExportarTIFF(object sender, RoutedEventArgs e)
        {
            Export("IMAGE", "tiff");
        }
        #endregion

        #region Paging options
        private void Ultima(object sender, RoutedEventArgs e)
        {
            WFReportViewer.CurrentPage = WFReportViewer.GetTotalPages();
            NotifyPropertyChanged(nameof(ActualPage));
        }

        private void Primeira(object sender, RoutedEventArgs e)
        {
            WFReportViewer.CurrentPage = 1;
            NotifyPropertyChanged(nameof(ActualPage));
        }

        /// <summary>
        /// Does nothing on the last page: on page 3 of 3 the page stays 3 and no change is
        /// announced.
        /// </summary>
        private void Proxima(object sender, RoutedEventArgs e)
        {
            if (WFReportViewer.CurrentPage >= WFReportViewer.GetTotalPages())
            {
                return;
            }
            WFReportViewer.CurrentPage++;
            NotifyPropertyChanged(nameof(ActualPage));
        }

        /// <summary>
        /// Stops at page 1 without announcing a change.
        /// </summary>
        private void Anterior(object sender, RoutedEventArgs e)
        {
            if (WFReportViewer.CurrentPage <= 1)
            {
                return;
            }
            WFReportViewer.CurrentPage--;
            NotifyPropertyChanged(nameof(ActualPage));
        }
        #endregion

        #region Print
        /// <summary>
        /// PrintDialog blocks until the print dialog closes. None, No and Cancel count as canceled;
        /// any other result, such as OK, is reported as a completed print with success always true.
        /// </summary>
        private void Imprimir(object sender, RoutedEventArgs e)
        {
            var result = WFReportViewer.PrintDialog();
            switch (result)
            {
                case DialogResult.None:
                case DialogResult.No:
                case DialogResult.Cancel:
                    PrintCanceled?.Invoke(this);
                    break;
                default:
                    PrintCompleted?.Invoke(this, new WPFReportViewerPrintEventArgs(true));
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Redraws only when both DataSource and ReportPath are set; Parameters are not required.
        /// Called by the DataSourceChanged handler and after parameter changes.
        /// </summary>
        public void Refresh()
        {
            if (DataSource is null || ReportPath is null)
            {
                return;
            }
            WFReportViewer.RefreshReport();
        }

        /// <summary>
        /// Renders the whole report into memory first, then asks for a target file. With extension
        /// xlsx the filter reads "Arquivo XLSX | *.xlsx". Canceling raises ExportCanceled and
        /// writes nothing.
        /// </summary>
        private void Export(string format, string extension)
        {
            var bytes = WFReportViewer.LocalReport.Render(format);
            using (var dialog = new SaveFileDialog {Filter = $"Arquivo {extension.ToUpper()} | *.{extension}"})
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    ExportCanceled?.Invoke(this);
                    return;
                }

                var path  = Path.Combine(dialog.FileName);
                using (var fileStream = File.Create(path))
                {
                    fileStream.Write(bytes, 0, bytes.Length);
                }

                // Success is always true here; the arguments carry the path just written.
                ExportCompleted?.Invoke(this, new WPFReportViewerExportEventArgs(true, path));
            }
        }

        /// <summary>
        /// Parameters are applied when a collection is assigned, when it later changes while still
        /// assigned, and when ReportPath changes.
        /// </summary>
        private static void OnReportParametersChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs args)
        {
            // Runs on each change of Parameters; for null, nothing is applied. A non-empty
            // collection is pushed to the local report and refreshed at once, while an empty one
            // is only watched.
            if (!(dObj is ReportViewer reportViewer))
            {
                return;
            }
            if (reportViewer.Parameters == null)
            {
                return;
            }
            if (reportViewer.Parameters.Any())
            {
                reportViewer.WFReportViewer.LocalReport.SetParameters(reportViewer.Parameters);
                reportViewer.Refresh();
            }

            // The handler is attached even to an empty collection, so later additions still apply.
            // Handlers on collections that were since replaced stay attached, and the check below
            // turns them into no-ops. A Clear on the bound collection applies an empty parameter
            // list.
            reportViewer.Parameters.CollectionChanged += (Obj, props) =>
            {
                if (Obj != reportViewer.Parameters)
                {
                    return;
                }
                reportViewer.WFReportViewer.LocalReport.SetParameters(Obj as ObservableCollection<ReportParameter>);
                reportViewer.Refresh();
            };
        }

        private static void OnReportPathChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs args)
        {
            if (!(dObj is ReportViewer reportViewer))
            {
                return;
            }
            // The path goes straight to the local report. This alone does not refresh; a refresh
            // follows a data source or parameter change.
            reportViewer.WFReportViewer.LocalReport.ReportPath = reportViewer.ReportPath;
            reportViewer.ReportPathChanged?.Invoke(reportViewer);
        }

        private static void OnDataSourceChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs args)
        {
            if (!(dObj is ReportViewer reportViewer))
            {
                return;
            }
            // Clearing first keeps sources from a previous collection out of the report. Assigning
            // null leaves the report with no sources and skips the refresh.
            reportViewer.WFReportViewer.LocalReport.DataSources.Clear();
            if (reportViewer.DataSource == null)
            {
                return;
            }

            foreach (var ds in reportViewer.DataSource)
            {
                reportViewer.WFReportViewer.LocalReport.DataSources.Add(ds);
            }

            // Later changes to the same collection rebuild the sources the same way and then
            // refresh through DataSourceChanged, as long as it is still the bound collection.
            reportViewer.DataSource.CollectionChanged += (sender, a) =>
            {
                if (sender != reportViewer.DataSource)
                {
                    return;
                }
                reportViewer.WFReportViewer.LocalReport.DataSources.Clear();

                foreach (var ds in reportViewer.DataSource)
                {
                    reportViewer.WFReportViewer.LocalReport.DataSources.Add(ds);
                }

                reportViewer.DataSourceChanged?.Invoke(reportViewer);
            };

            // Raised once for the assignment itself, which reaches Refresh through the
            // constructor's handler.
            reportViewer.DataSourceChanged?.Invoke(reportViewer);
        }

        /// <summary>
        /// All three properties default to null and report changes through the static callbacks
        /// above, which recover the control instance from the DependencyObject.
        /// </summary>
        public static readonly DependencyProperty ParametersProperty = DependencyProperty.Register("Parameters",
                                                                                                   typeof(ObservableCollection<ReportParameter>),
                                                                                                   typeof(ReportViewer),
                                                                                                   new PropertyMetadata(null, OnReportParametersChanged));

        public static readonly DependencyProperty ReportPathProperty = DependencyProperty.Register("ReportPath",
                                                                                                   typeof(string),
                                                                                                   typeof(ReportViewer),
                                                                                                   new PropertyMetadata(null, OnReportPathChanged));

        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource",
                                                                                                   typeof(ObservableCollection<ReportDataSource>),
                                                                                                   typeof(ReportViewer),
                                                                                                   new PropertyMetadata(null, OnDataSourceChanged));


        /// <summary>
        /// Each press switches to Percent mode and adds 25 percent below a cap of 500: from 100,
        /// four presses reach 200. At 500 or more only the mode switch happens and nothing is
        /// announced.
        /// </summary>
        public void ZoomIn(object sender, RoutedEventArgs args)
        {
            WFReportViewer.ZoomMode = ZoomMode.Percent;
            if (WFReportViewer.ZoomPercent >= 500)
            {
                return;
            }
            WFReportViewer.ZoomPercent += 25;
            NotifyPropertyChanged(nameof(ActualZoom));
        }

        /// <summary>
        /// Steps down by 25 in Percent mode, stopping once the value is 25 or less: from 100, three
        /// presses reach 25.
        /// </summary>
        public void ZoomOut(object sender, RoutedEventArgs args)
        {
            WFReportViewer.ZoomMode = ZoomMode.Percent;
            if (WFReportViewer.ZoomPercent <= 25)
            {
                return;
            }
            WFReportViewer.ZoomPercent -= 25;
            NotifyPropertyChanged(nameof(ActualZoom));
        }

        /// <summary>
        /// Used only for the computed ActualPage and ActualZoom; the dependency properties notify
        /// through WPF on their own.
        /// </summary>
        private void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
