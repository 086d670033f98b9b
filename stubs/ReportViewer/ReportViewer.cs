// Stand-in for Microsoft ReportViewer for WinForms, a renderer that no registry serves: it renders
// no report layout, only a text that describes the report path, its parameters and its data rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode
    {
        Percent,
        PageWidth,
        FullPage
    }

    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }
        public List<string> Values { get; }
    }

    public class RenderingExtension
    {
        public string LocalizedName { get; set; }
    }

    public class LocalReport
    {
        private readonly List<ReportParameter> _parameters = new List<ReportParameter>();

        public string ReportPath { get; set; }

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        /// <summary>
        /// A parameter replaces an earlier one of the same name.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                _parameters.RemoveAll(x => x.Name == parameter.Name);
                _parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Returns UTF-8 text lines that describe the path, the parameters and the rows, whatever
        /// format is named, such as "PDF". The real LocalReport.Render returns a file in that
        /// format.
        /// </summary>
        public byte[] Render(string format) => Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, Describe(format)));

        internal int RowCount => DataSources.Sum(x => Rows(x).Count());

        private IEnumerable<string> Describe(string format)
        {
            yield return $"{format}: {ReportPath}";
            foreach (var parameter in _parameters)
                yield return $"{parameter.Name} = {string.Join(", ", parameter.Values)}";
            foreach (var dataSource in DataSources)
            {
                yield return $"[{dataSource.Name}]";
                foreach (var row in Rows(dataSource))
                    yield return string.Join("; ", row.GetType().GetProperties().Select(x => $"{x.Name} = {x.GetValue(row)}"));
            }
        }

        private static IEnumerable<object> Rows(ReportDataSource dataSource) => (dataSource.Value as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>();
    }

    /// <summary>
    /// Shows the rendered text; a page holds 50 data rows.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly TextBox _text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        private int _currentPage = 1;
        private int _zoomPercent = 100;

        public ReportViewer()
        {
            Controls.Add(_text);
        }

        public event EventHandler PageNavigation;

        public event EventHandler ZoomChange;

        public LocalReport LocalReport { get; } = new LocalReport();

        public ZoomMode ZoomMode { get; set; }

        public bool ShowPageNavigationControls { get; set; }

        public DisplayMode DisplayMode { get; private set; }

        public int CurrentPage
        {
            get => _currentPage;
            set
            {
                _currentPage = value;
                PageNavigation?.Invoke(this, EventArgs.Empty);
            }
        }

        public int ZoomPercent
        {
            get => _zoomPercent;
            set
            {
                _zoomPercent = value;
                _text.Font = new System.Drawing.Font(_text.Font.FontFamily, 9f * value / 100);
                ZoomChange?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Assumes 50 rows to a page, so 120 rows give (120+49)/50 = 3 and no rows give 1. The real
        /// viewer counts the pages it rendered.
        /// </summary>
        public int GetTotalPages() => Math.Max(1, (LocalReport.RowCount + 49) / 50);

        public void SetDisplayMode(DisplayMode mode) => DisplayMode = mode;

        public void RefreshReport() => _text.Text = Encoding.UTF8.GetString(LocalReport.Render(DisplayMode.ToString()));

        /// <summary>
        /// The result of the print dialog.
        /// </summary>
        public DialogResult PrintDialog()
        {
            using (var dialog = new PrintDialog { UseEXDialog = true })
                return dialog.ShowDialog(this);
        }
    }
}
