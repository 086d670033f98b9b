/*
 * Offers two independent attached bool properties for DataGrid controls, each wired through its
 * change callback. CopyOnlyCurrentCell hooks CopyingRowClipboardContent so that a copy keeps only
 * the current cell. InitializeWithFirstItemSelect hooks Loaded to pass keyboard focus onward once
 * the grid loads. Clearing either property unhooks its handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syvalor.Libs.Wpf.Helpers
{
    public class DataGridHelper
    {
        public static readonly DependencyProperty CopyOnlyCurrentCellProperty = DependencyProperty.RegisterAttached("CopyOnlyCurrentCell", typeof(bool), typeof(DataGridHelper), new PropertyMetadata(false, CopyOnlyCurrentCellChanged));

        public static readonly DependencyProperty InitializeWithFirstItemSelectProperty = DependencyProperty.RegisterAttached("InitializeWithFirstItemSelect", typeof(bool), typeof(DataGridHelper), new PropertyMetadata(false, (obj, args) =>
        {
            if (!(obj is DataGrid dataGrid)) return;

            if (GetInitializeWithFirstItemSelect(dataGrid))
            {
                // Removing before adding keeps a single subscription even if the handler is
                // already attached, so one Loaded raise never runs it twice.
                dataGrid.Loaded -= DataGrid_Loaded;
                dataGrid.Loaded += DataGrid_Loaded;
            }
            else
            {
                dataGrid.Loaded -= DataGrid_Loaded;
            }
        }));

        public static bool GetCopyOnlyCurrentCell(DependencyObject obj)
        {
            return (bool)obj.GetValue(CopyOnlyCurrentCellProperty);
        }

        public static void SetCopyOnlyCurrentCell(DependencyObject obj, bool value)
        {
            obj.SetValue(CopyOnlyCurrentCellProperty, value);
        }

        private static void CopyOnlyCurrentCellChanged(DependencyObject dop, DependencyPropertyChangedEventArgs args)
        {
            if(!(dop is DataGrid dataGrid)) return;

            // The callback runs only when the effective value actually changes, so true is never
            // applied twice in a row and this += cannot stack.
            if (GetCopyOnlyCurrentCell(dop))
            {
                dataGrid.CopyingRowClipboardContent += OnCopyingRowToClipBoard;
            }
            else
            {
                dataGrid.CopyingRowClipboardContent -= OnCopyingRowToClipBoard;
            }
        }

        private static void OnCopyingRowToClipBoard(object sender, DataGridRowClipboardEventArgs e)
        {
            if (!(sender is DataGrid dataGrid)) return;

            // With no current cell the row is copied whole.
            if (e.ClipboardRowContent != null && dataGrid.CurrentCell.Column != null)
            {
                // The row content is indexed by the current column's DisplayIndex, and that one
                // entry replaces the whole list. For example, with DisplayIndex 2 in a three-cell
                // row, only the third entry remains.
                var cell = e.ClipboardRowContent[dataGrid.CurrentCell.Column.DisplayIndex];
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(cell);
            }
        }

        public static bool GetInitializeWithFirstItemSelect(DependencyObject obj)
        {
            return (bool)obj.GetValue(InitializeWithFirstItemSelectProperty);
        }

        public static void SetInitializeWithFirstItemSelect(DependencyObject obj, bool value)
        {
            obj.SetValue(InitializeWithFirstItemSelectProperty, value);
        }

        private static void DataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            ((DataGrid)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }
}
