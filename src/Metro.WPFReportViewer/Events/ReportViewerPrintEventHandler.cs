/*
 * Print callbacks: completion carries a success flag, cancellation only the sender.
 */
namespace Metro.WPFReportViewer.Events
{
    public delegate void WPFReportViewerPrintEventHandler(object sender, WPFReportViewerPrintEventArgs args);
    public delegate void WPFReportViewerCancelPrintEventHandler(object sender);
}
