/*
 * Attached properties that give an AutoCompleteBox two behaviours: its drop-down list scrolls to
 * the selected item whenever the selection changes, and on load the preselected item's display
 * text is written into the box. Setting either flag to true subscribes a static handler to the
 * control's SelectionChanged or Loaded event, and setting it back to false unsubscribes that
 * handler. The handlers keep no per-control state. InitialSelectedItemDisplayProperty names the
 * property of the selected item whose string value becomes the text when the load behaviour runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syvalor.Libs.Wpf.Helpers
{
    public class AutoCompleteBoxHelper
    {
        public static readonly DependencyProperty IsInitializingWithSelectedItemProperty = DependencyProperty.RegisterAttached(
            "IsInitializingWithSelectedItem", typeof(bool), typeof(AutoCompleteBoxHelper), new PropertyMetadata(false, OnIsInitializingSelectedChanged));

        /// <summary>
        /// Property name looked up by reflection on the selected item's runtime type. A null name,
        /// or a name that type lacks, makes the load handler fall back to ToString.
        /// </summary>
        public static readonly DependencyProperty InitialSelectedItemDisplayPropertyProperty = DependencyProperty.RegisterAttached(
            "InitialSelectedItemDisplayProperty", typeof(string), typeof(AutoCompleteBoxHelper), new PropertyMetadata(default));

        public static readonly DependencyProperty IsScrollOnSelectedItemProperty = DependencyProperty.RegisterAttached(
            "IsScrollOnSelectedItem", typeof(bool), typeof(AutoCompleteBoxHelper), new PropertyMetadata(false, OnIsScrollOnSelectedItemChanged));

        public static bool GetIsInitializingWithSelectedItem(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsInitializingWithSelectedItemProperty);
        }

        public static void SetIsInitializingWithSelectedItem(DependencyObject obj, bool value)
        {
            obj.SetValue(IsInitializingWithSelectedItemProperty, value);
        }

        public static string GetInitialSelectedItemDisplayProperty(DependencyObject obj)
        {
            return (string)obj.GetValue(InitialSelectedItemDisplayPropertyProperty);
        }

        public static void SetInitialSelectedItemDisplayProperty(DependencyObject obj, string value)
        {
            obj.SetValue(InitialSelectedItemDisplayPropertyProperty, value);
        }

        public static bool GetIsScrollOnSelectedItem(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsScrollOnSelectedItemProperty);
        }

        public static void SetIsScrollOnSelectedItem(DependencyObject obj, bool value)
        {
            obj.SetValue(IsScrollOnSelectedItemProperty, value);
        }

        public static void OnIsScrollOnSelectedItemChanged(DependencyObject dpo, DependencyPropertyChangedEventArgs args)
        {
            var element = dpo as AutoCompleteBox;
            if (element == null)
                return;

            if (GetIsScrollOnSelectedItem(dpo))
                element.SelectionChanged += SelectionChanged;
            else
                element.SelectionChanged -= SelectionChanged;
        }

        private static void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var element = sender as AutoCompleteBox;
            if (element == null)
                return;

            // The drop-down list is found by the template part name "Selector". If the template
            // has no ListBox under that name, the handler does nothing.
            var listBox = element.Template.FindName("Selector", element) as ListBox;

            if (listBox == null)
                return;

            listBox.ScrollIntoView(element.SelectedItem);
        }

        public static void OnIsInitializingSelectedChanged(DependencyObject dpo, DependencyPropertyChangedEventArgs args)
        {
            var element = dpo as AutoCompleteBox;
            if (element == null)
                return;

            if (GetIsInitializingWithSelectedItem(dpo))
                element.Loaded += Loaded;
            else
                element.Loaded -= Loaded;
        }

        private static void Loaded(object sender, RoutedEventArgs e)
        {
            var element = sender as AutoCompleteBox;
            if (element == null)
                return;

            // When no item is preselected nothing is written, so an empty box stays empty.
            var selectedItem = element.SelectedItem;
            var type = selectedItem?.GetType();

            if (type == null)
                return;

            var memberPath = GetInitialSelectedItemDisplayProperty(element);

            var property = memberPath == null ? null : type.GetProperty(memberPath);
            if (property == null)
            {
                element.Text = selectedItem.ToString();
                // SelectedItem is set again after Text so that the item stays selected once the
                // text has been written.
                element.SelectedItem = selectedItem;
                return;
            }

            // A property that exists but is null or not a string also falls back to ToString. For
            // example, an int property makes the as cast yield null.
            var displayText = property.GetValue(selectedItem) as string;
            if (displayText == null)
            {
                element.Text = selectedItem.ToString();
                element.SelectedItem = selectedItem;
                return;
            }

            element.Text = displayText;
            element.SelectedItem = selectedItem;
        }
    }
}
