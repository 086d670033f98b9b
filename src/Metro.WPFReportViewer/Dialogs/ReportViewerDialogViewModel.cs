/*
 * Bindable state for the report dialog: a title, the report path, and the data source and
 * parameter collections. Each setter raises a change notification on every set, even when the
 * value is unchanged. The constructor starts both collections empty, so callers can append without
 * assigning first.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Microsoft.Reporting.WinForms;
using Prism.Commands;
using Syvalor.Libs.Comum.Util;

namespace Metro.WPFReportViewer.Dialogs
{
    public class ReportViewerDialogViewModel : BindableBase
    {
        private string _title;
        private string _reportPath;
        private ObservableCollection<ReportDataSource> _dataSources;
        private ObservableCollection<ReportParameter> _parameters;

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                NotifyPropertyChanged(this, x => x.Title);
            }
        }

        public string ReportPath
        {
            get => _reportPath;
            set
            {
                _reportPath = value;
                NotifyPropertyChanged(this, x => x.ReportPath);
            }
        }

        public ObservableCollection<ReportDataSource> DataSources
        {
            get => _dataSources;
            set
            {
                _dataSources = value;
                NotifyPropertyChanged(this, x => x.DataSources);
            }
        }
        
        public ObservableCollection<ReportParameter> Parameters
        {
            get => _parameters;
            set
            {
                _parameters = value;
                NotifyPropertyChanged(this, x => x.Parameters);
            }
        }

        public ReportViewerDialogViewModel(string reportPath)
        {
            ReportPath = reportPath;
            DataSources = new ObservableCollection<ReportDataSource>();
            Parameters = new ObservableCollection<ReportParameter>();
        }

        /// <summary>
        /// Each read of Close builds a new Prism command, whose parameter is expected to be the
        /// window to close.
        /// </summary>
        public ICommand Close => new DelegateCommand<Window>(window => window.Close());
        
    }
}
