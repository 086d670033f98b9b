/*
 * Wraps one modal report window. The constructor creates the dialog with its view model, the Set
 * and Add methods fill that view model's data sources and parameters, and Show opens it. Set
 * methods replace a collection with a copy of the given sequence. Add methods append to the
 * existing collection, which starts empty. Every method reaches the view model through the
 * dialog's DataContext and does nothing if that is some other type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Reporting.WinForms;

namespace Metro.WPFReportViewer.Dialogs
{
    public class ReportViewerDialogService : IDisposable
    {
        private ReportViewerDialog _dialog;

        public ReportViewerDialogService(string reportPath)
        {
            _dialog = new ReportViewerDialog(reportPath)
                      {
                          WindowStartupLocation = WindowStartupLocation.CenterScreen,
                          WindowState = WindowState.Maximized
                      };
        }

        /// <summary>
        /// Only drops the reference to the dialog; it neither closes nor disposes the window.
        /// </summary>
        public void Dispose() => _dialog = null;

        public void SetDataSources(IEnumerable<ReportDataSource> dataSources)
        {
            if (!(_dialog.DataContext is ReportViewerDialogViewModel viewModel))
            {
                return;
            }
            // A null sequence makes the ObservableCollection constructor throw.
            viewModel.DataSources = new ObservableCollection<ReportDataSource>(dataSources);
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            if (!(_dialog.DataContext is ReportViewerDialogViewModel viewModel))
            {
                return;
            }
            viewModel.Parameters = new ObservableCollection<ReportParameter>(parameters);
        }

        public void AddDataSource(ReportDataSource dataSource)
        {
            if (!(_dialog.DataContext is ReportViewerDialogViewModel viewModel))
            {
                return;
            }
            viewModel.DataSources.Add(dataSource);
        }

        public void AddParameter(string name, string value)
        {
            if (!(_dialog.DataContext is ReportViewerDialogViewModel viewModel))
            {
                return;
            }
            viewModel.Parameters.Add(new ReportParameter(name, value));
        }

        public void AddParameter(ReportParameter dataSource)
        {
            if (!(_dialog.DataContext is ReportViewerDialogViewModel viewModel))
            {
                return;
            }
            viewModel.Parameters.Add(dataSource);
        }

        /// <summary>
        /// The generic sequence becomes the data source value under the given dataset name.
        /// </summary>
        public void AddDataSource<T>(string name, IEnumerable<T> data)
        {
            if (!(_dialog.DataContext is ReportViewerDialogViewModel viewModel))
            {
                return;
            }
            viewModel.DataSources.Add(new ReportDataSource(name, data));
        }

        /// <summary>
        /// Opens modally and blocks until the window closes. With an owner, it is centered on that
        /// window instead of the screen.
        /// </summary>
        public void Show(Window owner = null)
        {
            if (owner != null)
            {
                _dialog.Owner = owner;
                _dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            _dialog.ShowDialog();
        }

        /// <summary>
        /// Data sources are set before parameters, each replacing any earlier values.
        /// </summary>
        public void Show(ReportDataSource[] dataSources, ReportParameter[] parameters, Window owner = null)
        {
            SetDataSources(dataSources);
            SetParameters(parameters);
            Show(owner);
        }

        public void Show(ReportDataSource[] dataSources, Window owner = null)
        {
            SetDataSources(dataSources);
            Show(owner);
        }
    }
}
