/*
 * Result of a print, holding only a settable success flag.
 */
using System;

namespace Metro.WPFReportViewer.Events
{
    public class WPFReportViewerPrintEventArgs : EventArgs
    {
        public WPFReportViewerPrintEventArgs(bool success) => Success = success;
            
        public bool Success { get; set; }
    }
}
