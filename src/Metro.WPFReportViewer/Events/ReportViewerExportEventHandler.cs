/*
 * Export callbacks: one for a completed export with its arguments, one for cancellation.
 */
namespace Metro.WPFReportViewer.Events
{
    public delegate void WPFReportViewerExporEventHandler(object value, WPFReportViewerExportEventArgs args);
    public delegate void WPFReportViewerCancelExporEventHandler(object value);
}
