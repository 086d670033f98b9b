/*
 * Code-behind for a filter-and-pick window. It applies an optional title and watermark, focuses
 * the filter box and pre-fills it with earlier text.
 */
using MahApps.Metro.Controls;
using System.Windows.Controls;

namespace Syvalor.Libs.Wpf.Dialogs
{
    /// <summary>
    /// Interaction logic for SelectionWindow.xaml
    /// </summary>
    public partial class SelectionWindow : MetroWindow
    {
        public SelectionWindow(string currentText = null, string title = null, string watermark = null)
        {
            InitializeComponent();

            if (title != null)
                Title = title;

            if (watermark != null)
                TextBoxHelper.SetWatermark(FilterTextBox, watermark);

            FilterTextBox.Focus();

            if (currentText != null)
            {
                FilterTextBox.Text = currentText;
                // Places the caret after the last character with no selection, so "abc" puts it at
                // index 3 and typing continues the text.
                FilterTextBox.Select(currentText.Length, 0);
            }
        }
    }
}
