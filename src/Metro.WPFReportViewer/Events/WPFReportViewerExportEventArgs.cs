/*
 * Result of an export: the success flag and the path of the written file, both settable after
 * construction.
 */
using System;

namespace Metro.WPFReportViewer.Events
{
    public class WPFReportViewerExportEventArgs : EventArgs
    {
        public WPFReportViewerExportEventArgs(bool success, string path)
        {
            Success = success;
            Path = path;
        }

        public bool Success { get; set; }
        public string Path { get; set; }
    }
}
