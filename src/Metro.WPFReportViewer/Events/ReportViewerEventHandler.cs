/*
 * Internal single-argument callback used by the viewer control's own change events.
 */
namespace Metro.WPFReportViewer.Events
{
    internal delegate void WPFReportViewerEventHandler<T>(T value);
}
