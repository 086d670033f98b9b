/*
 * Attached properties that add behaviours to a TextBox from XAML: select-all on focus, a filter on
 * typed characters, a modal search window fed by an ISelectionItemProvider, and a " *" mark on the
 * watermark of fields RequiredFieldManager reports as required. Each behaviour hooks or unhooks
 * static handlers in its property-changed callback, which runs only when the value actually
 * changes. The search behaviour keeps its state in further attached properties (selected item,
 * derived value, provider, title, owner, threshold). Every path that writes the text detaches
 * TextChanged first, so the write does not reopen the search window.
 */
using Prism.Commands;
using Syvalor.Libs.Comum.Dialogs;
using Syvalor.Libs.Comum.Util;
using Syvalor.Libs.Wpf.Dialogs;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace Syvalor.Libs.Wpf.Helpers
{
    public class TextBoxHelper
    {
        /// <summary>
        /// When true, the whole text is selected whenever the box gets focus, whether by keyboard
        /// or by a click.
        /// </summary>
        public static readonly DependencyProperty IsSelectingAllTextProperty = DependencyProperty.RegisterAttached("IsSelectingAllText",
                                                                               typeof(bool),
                                                                               typeof(TextBoxHelper), new PropertyMetadata(false, IsSelecgtionAllTextChanged));

        public static bool GetIsSelectingAllText(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectingAllTextProperty);
        }

        public static void SetIsSelectingAllText(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSelectingAllTextProperty, value);
        }

        /// <summary>
        /// Targets other than TextBox are ignored. Because the callback only fires on a real
        /// change, setting true twice does not attach the handlers twice.
        /// </summary>
        private static void IsSelecgtionAllTextChanged(DependencyObject dpo, DependencyPropertyChangedEventArgs args)
        {
            var txtBox = dpo as TextBox;
            if (txtBox == null) return;

            if (GetIsSelectingAllText(dpo))
            {
                txtBox.GotFocus += GotFocus;
                txtBox.PreviewMouseLeftButtonDown += PreviewMouseLeftButtonDown;
            }
            else
            {
                txtBox.GotFocus -= GotFocus;
                txtBox.PreviewMouseLeftButtonDown -= PreviewMouseLeftButtonDown;
            }
        }

        /// <summary>
        /// A click on an unfocused box would place the caret at the click point and undo the
        /// SelectAll done in GotFocus. Focusing here and marking the click handled keeps the whole
        /// text selected. Clicks in a box that already has focus pass through, so the caret can
        /// still be placed.
        /// </summary>
        private static void PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var txtBox = sender as TextBox;

            if (txtBox == null) return;

            if (!txtBox.IsKeyboardFocusWithin)
            {
                txtBox.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The direct cast holds because this handler is attached only to TextBox instances by the
        /// callback above.
        /// </summary>
        private static void GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// When true, each piece of typed text is checked in PreviewTextInput before the TextBox
        /// receives it.
        /// </summary>
        public static readonly DependencyProperty AcceptsOnlyNumbersProperty = DependencyProperty.RegisterAttached("AcceptsOnlyNumbers",
                                                                               typeof(bool),
                                                                               typeof(TextBoxHelper), new PropertyMetadata(false, AcceptsOnlyNumbersChanged));

        public static bool GetAcceptsOnlyNumbers(DependencyObject obj)
        {
            return (bool)obj.GetValue(AcceptsOnlyNumbersProperty);
        }

        public static void SetAcceptsOnlyNumbers(DependencyObject obj, bool value)
        {
            obj.SetValue(AcceptsOnlyNumbersProperty, value);
        }

        private static void AcceptsOnlyNumbersChanged(DependencyObject dpo, DependencyPropertyChangedEventArgs args)
        {
            var txtBox = dpo as TextBox;
            if (txtBox == null) return;

            if (GetAcceptsOnlyNumbers(txtBox))
            {
                txtBox.PreviewTextInput += TextBox_PreviewTextInput;
            }
            else
            {
                txtBox.PreviewTextInput -= TextBox_PreviewTextInput;
            }
        }

        /// <summary>
        /// Setting Handled stops the text from reaching the box. IsTextAllowed returns true when
        /// the text contains a character outside the accepted set, so "5" or "," gets through while
        /// "a" or "-" is dropped.
        /// </summary>
        private static void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (IsTextAllowed(e.Text))
                e.Handled = true;
        }

        /// <summary>
        /// The pattern matches any single character other than 0-9, "." and ",". Characters are
        /// judged one at a time, so an input like "1a" is blocked as a whole, while "1..2" passes.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            Regex regex = new Regex("[^0-9.,]"); //regex that matches disallowed text
            return regex.IsMatch(text);
        }

        /// <summary>
        /// When true, the TextBox opens a SelectionWindow in two ways: from the MahApps button on
        /// demand, and while the user types.
        /// </summary>
        public static readonly DependencyProperty UseSelectionWindowProperty =
        DependencyProperty.RegisterAttached("UseSelectionWindow",
                                                                               typeof(bool),
        typeof(TextBoxHelper),
        new PropertyMetadata(false, UseSelectionWindowChanged));

        public static bool GetUseSelectionWindow(DependencyObject obj)
        {
            return (bool)obj.GetValue(UseSelectionWindowProperty);
        }

        public static void SetUseSelectionWindow(DependencyObject obj, bool value)
        {
            obj.SetValue(UseSelectionWindowProperty, value);
        }

        private static void UseSelectionWindowChanged(DependencyObject dpo, DependencyPropertyChangedEventArgs args)
        {
            var textBox = dpo as TextBox;
            if (textBox == null) return;

            if (GetUseSelectionWindow(dpo))
            {
                // Typing opens the window once the text reaches SelectionWindowTextLength. The
                // button command set below opens it regardless of length.
                textBox.TextChanged += SelectionWindowTextChanged;
                // The command gets the TextBox through the parameter bound further down. Without a
                // provider it does nothing.
                MahApps.Metro.Controls.TextBoxHelper.SetButtonCommand(textBox, new DelegateCommand<TextBox>(sender =>
                {
                    if (sender == null) return;

                    var provider = GetSelectionProvider(sender);
                    if (provider == null) return;

                    var datacontext = new SelectionWindowViewModel(provider);
                    var ownerwindow = GetOwnerWindow(sender);

                    var window = new SelectionWindow(sender.Text, GetSelectionWindowTitle(sender), MahApps.Metro.Controls.TextBoxHelper.GetWatermark(sender))
                    {
                        DataContext = datacontext,
                        Owner = ownerwindow,
                        WindowStartupLocation = ownerwindow != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
                    };

                    // The selection is stored first. When the item differs from the current one,
                    // the SelectedItem callback already writes Display into the text. Display is
                    // then written again with TextChanged detached and the caret moved to its end,
                    // e.g. "Item 12" puts the caret at index 7.
                    datacontext.SelectionConfirmed += selectedItem =>
                    {
                        SetSelectedItem(textBox, selectedItem);

                        textBox.TextChanged -= SelectionWindowTextChanged;

                        textBox.Text = selectedItem.Display;

                        textBox.Select(selectedItem.Display?.Length ?? 0, 0);

                        textBox.TextChanged += SelectionWindowTextChanged;

                        window.Close();
                    };

                    // ShowDialog blocks until the window closes, either through the confirmation
                    // handler above or by the window's own close button.
                    window.ShowDialog();
                }));

                // Binding by ElementName to the box's own name makes the button's command
                // parameter the TextBox itself, which is what the command lambda receives as
                // sender.
                var binding = new Binding()
                {
                    ElementName = textBox.Name
                };

                BindingOperations.SetBinding(textBox, MahApps.Metro.Controls.TextBoxHelper.ButtonCommandParameterProperty, binding);
            }
            else
            {
                // Clearing the command and its parameter removes the button behaviour set up in
                // the other branch.
                textBox.TextChanged -= SelectionWindowTextChanged;
                MahApps.Metro.Controls.TextBoxHelper.SetButtonCommand(textBox, (ICommand)null);
                MahApps.Metro.Controls.TextBoxHelper.SetButtonCommandParameter(textBox, null);
            }
        }



        /// <summary>
        /// Window used as Owner of the search window. When it is null, the search window is centred
        /// on the screen instead of on the owner.
        /// </summary>
        public static readonly DependencyProperty OwnerWindowProperty =
        DependencyProperty.RegisterAttached("OwnerWindow",
                                                                               typeof(Window),
                                                                               typeof(TextBoxHelper),
                                                                               new PropertyMetadata(null));

        public static Window GetOwnerWindow(DependencyObject obj)
        {
            return (Window)obj.GetValue(OwnerWindowProperty);
        }

        public static void SetOwnerWindow(DependencyObject obj, Window value)
        {
            obj.SetValue(OwnerWindowProperty, value);
        }



        /// <summary>
        /// Minimum text length before typing opens the search window. With the default of 3, "ab"
        /// does nothing and "abc" opens it.
        /// </summary>
        public static readonly DependencyProperty SelectionWindowTextLengthProperty =
        DependencyProperty.RegisterAttached("SelectionWindowTextLength",
                                                                               typeof(int),
                                                                               typeof(TextBoxHelper),
        new PropertyMetadata(3));

        public static int GetSelectionWindowTextLength(DependencyObject obj)
        {
            return (int)obj.GetValue(SelectionWindowTextLengthProperty);
        }

        public static void SetSelectionWindowTextLength(DependencyObject obj, int value)
        {
            obj.SetValue(SelectionWindowTextLengthProperty, value);
        }

        private static void SelectionWindowTextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null) return;

            string text = textBox.Text;

            // Emptying the box also clears the selection, and through the SelectedItem callback
            // that clears SelectedItemValue as well.
            if (text == null || string.IsNullOrEmpty(text))
            {
                SetSelectedItem(textBox, null);

                return;
            }

            if (text.Length < GetSelectionWindowTextLength(textBox)) return;

            var provider = GetSelectionProvider(textBox);
            if (provider == null) return;

            // A new view model and window are built on every qualifying text change. The window
            // receives the typed text, the title and the box's watermark.
            var datacontext = new SelectionWindowViewModel(provider);
            var ownerWindow = GetOwnerWindow(textBox);

            // The title-bar close button is hidden for this window, which is opened by typing.
            var window = new SelectionWindow(textBox.Text, GetSelectionWindowTitle(textBox), MahApps.Metro.Controls.TextBoxHelper.GetWatermark(textBox))
            {
                DataContext = datacontext,
                Owner = ownerWindow,
                ShowCloseButton = false,
                WindowStartupLocation = ownerWindow != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
            };

            datacontext.SelectionConfirmed += selectedItem =>
            {
                SetSelectedItem(textBox, selectedItem);

                textBox.TextChanged -= SelectionWindowTextChanged;

                textBox.Text = selectedItem?.Display;
                textBox.Select(selectedItem?.Display?.Length ?? 0, 0);

                textBox.TextChanged += SelectionWindowTextChanged;

                window.Close();
            };

            // Leaving without choosing puts back the Display of the previously selected item, or
            // empties the box if there is none, so partial search text does not stay in the field.
            // This handler does not close the window.
            datacontext.ExitClicked += () =>
            {
                textBox.TextChanged -= SelectionWindowTextChanged;

                var selectedItem = GetSelectedItem(textBox);
                if (selectedItem != null)
                {
                    textBox.Text = selectedItem.Display;
                    textBox.Select(selectedItem.Display?.Length ?? 0, 0);
                }
                else
                {
                    textBox.Text = "";
                }

                textBox.TextChanged += SelectionWindowTextChanged;
            };

            window.ShowDialog();
        }








        public static readonly DependencyProperty SelectionWindowTitleProperty =
        DependencyProperty.RegisterAttached("SelectionWindowTitle",
                                                                               typeof(string),
                                                                               typeof(TextBoxHelper),
                                                                               new PropertyMetadata(null));

        public static string GetSelectionWindowTitle(DependencyObject obj)
        {
            return (string)obj.GetValue(SelectionWindowTitleProperty);
        }

        public static void SetSelectionWindowTitle(DependencyObject obj, string value)
        {
            obj.SetValue(SelectionWindowTitleProperty, value);
        }



        /// <summary>
        /// Changing the selected item rewrites the text with its Display. When
        /// SelectedItemValuePath names a property of the item, that property's value is copied into
        /// SelectedItemValue. TextChanged is detached meanwhile so the write does not open the
        /// search window.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.RegisterAttached("SelectedItem",
                                                                               typeof(ISelectionItem),
                                            typeof(TextBoxHelper),
                                            new PropertyMetadata(null, (dpo, args) =>
        {
            var txtBox = dpo as TextBox;
            if (txtBox == null) return;

            txtBox.TextChanged -= SelectionWindowTextChanged;

            var selectedItem = args.NewValue as ISelectionItem;
            if (selectedItem != null)
            {
                var valuePath = GetSelectedItemValuePath(txtBox);

                if (valuePath != null && !string.IsNullOrEmpty(valuePath))
                {
                    // The property is looked up on the item's runtime type, so with path "Id"
                    // SelectedItemValue receives item.Id. If no such property exists,
                    // SelectedItemValue keeps its previous value.
                    PropertyInfo prop = selectedItem.GetType().GetProperty(valuePath);
                    if (prop != null) SetSelectedItemValue(txtBox, prop.GetValue(selectedItem));
                }

                txtBox.Text = selectedItem.Display;
            }
            else
            {
                // A null item clears both the derived value and the text.
                SetSelectedItemValue(txtBox, null);
                txtBox.Text = "";
            }

            txtBox.TextChanged += SelectionWindowTextChanged;
        }));

        public static ISelectionItem GetSelectedItem(DependencyObject obj)
        {
            return (ISelectionItem)obj.GetValue(SelectedItemProperty);
        }

        public static void SetSelectedItem(DependencyObject obj, ISelectionItem value)
        {
            obj.SetValue(SelectedItemProperty, value);
        }



        /// <summary>
        /// Source of items for the search window. With no provider, neither typing nor the button
        /// opens anything.
        /// </summary>
        public static readonly DependencyProperty SelectionProviderProperty =
        DependencyProperty.RegisterAttached("SelectionProvider",
                                                                               typeof(ISelectionItemProvider),
                                                                               typeof(TextBoxHelper),
                                                                               new PropertyMetadata(null));

        public static ISelectionItemProvider GetSelectionProvider(DependencyObject obj)
        {
            return (ISelectionItemProvider)obj.GetValue(SelectionProviderProperty);
        }

        public static void SetSelectionProvider(DependencyObject obj, ISelectionItemProvider value)
        {
            obj.SetValue(SelectionProviderProperty, value);
        }



        /// <summary>
        /// Value taken from the selected item through SelectedItemValuePath. Only the SelectedItem
        /// callback in this class writes it.
        /// </summary>
        public static readonly DependencyProperty SelectedItemValueProperty =
        DependencyProperty.RegisterAttached("SelectedItemValue",
                                                                               typeof(object),
                                                                               typeof(TextBoxHelper),
                                                                               new PropertyMetadata(null));

        public static object GetSelectedItemValue(DependencyObject obj)
        {
            return obj.GetValue(SelectedItemValueProperty);
        }

        public static void SetSelectedItemValue(DependencyObject obj, object value)
        {
            obj.SetValue(SelectedItemValueProperty, value);
        }



        /// <summary>
        /// Name of the item property to copy into SelectedItemValue. When it is null or empty,
        /// selecting an item leaves SelectedItemValue unchanged.
        /// </summary>
        public static readonly DependencyProperty SelectedItemValuePathProperty =
        DependencyProperty.RegisterAttached("SelectedItemValuePath",
                                                                               typeof(string),
                                                                               typeof(TextBoxHelper),
                                                                               new PropertyMetadata(null));

        public static string GetSelectedItemValuePath(DependencyObject obj)
        {
            return (string)obj.GetValue(SelectedItemValuePathProperty);
        }

        public static void SetSelectedItemValuePath(DependencyObject obj, string value)
        {
            obj.SetValue(SelectedItemValuePathProperty, value);
        }



        /// <summary>
        /// Form number that, together with Campo, is passed to RequiredFieldManager.IsRequired. The
        /// check runs on the box's Loaded event, not when this value is set.
        /// </summary>
        public static readonly DependencyProperty FormularioProperty =
        DependencyProperty.RegisterAttached("Formulario",
                                                                               typeof(int),
                                                                               typeof(TextBoxHelper),
                                                                               new PropertyMetadata(0, (dpo,args) =>
                                            {
                                                var textBox = dpo as TextBox;
                                                if (textBox == null) return;

                                                // Removing the handler before adding it keeps a
                                                // single Loaded handler from this code, however many
                                                // times Formulario changes.
                                                textBox.Loaded -= TextBoxChangeLabelCampo;
                                                textBox.Loaded += TextBoxChangeLabelCampo;
                                            }));

        public static int GetFormulario(DependencyObject obj)
        {
            return (int)obj.GetValue(FormularioProperty);
        }

        public static void SetFormulario(DependencyObject obj, int value)
        {
            obj.SetValue(FormularioProperty, value);
        }



        /// <summary>
        /// Field name used as the key for the required-field check. When it is null or empty, the
        /// watermark text is used as the key instead.
        /// </summary>
        public static readonly DependencyProperty CampoProperty =
        DependencyProperty.RegisterAttached("Campo",
                                                                               typeof(string),
                                                                               typeof(TextBoxHelper),
                                                                               new PropertyMetadata(null));

        public static string GetCampo(DependencyObject obj)
        {
            return (string)obj.GetValue(CampoProperty);
        }

        public static void SetCampo(DependencyObject obj, string value)
        {
            obj.SetValue(CampoProperty, value);
        }

        /// <summary>
        /// On each load the watermark gets " *" appended when the field is required, e.g. "Nome"
        /// becomes "Nome *". An empty or null watermark is set to an empty string.
        /// </summary>
        private static void TextBoxChangeLabelCampo(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null) return;

            var watermark = MahApps.Metro.Controls.TextBoxHelper.GetWatermark(textBox);
            var campo = GetCampo(textBox);

            // A watermark already marked on an earlier load is left as it is.
            if (watermark?.EndsWith(" *") != true && RequiredFieldManager.Instance.IsRequired(GetFormulario(textBox), string.IsNullOrEmpty(campo) ? watermark : campo))
                MahApps.Metro.Controls.TextBoxHelper.SetWatermark(textBox, !string.IsNullOrEmpty(watermark) ? $"{watermark} *" : "");
        }
    }
}
