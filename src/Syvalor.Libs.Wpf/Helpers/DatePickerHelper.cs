/*
 * Lets a DatePicker accept compact digit entry once IsAutomaticallyFormated is true. EnterPressed
 * runs on PreviewKeyDown and SetDateFormat on KeyUp. Both strip the text to its digits, insert
 * slashes after the second and fourth digit, and parse the result into SelectedDate. Enter
 * completes short entries from the current month and year.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Key = System.Windows.Input.Key;

namespace Syvalor.Libs.Wpf.Helpers
{
    public class DatePickerHelper
    {
        public static readonly DependencyProperty IsAutomaticallyFormatedProperty = DependencyProperty.RegisterAttached("IsAutomaticallyFormated", typeof(bool), typeof(DatePickerHelper), new PropertyMetadata(false, (dp, args) =>
        {
            if (!(dp is DatePicker datePicker)) return;

            if (GetIsAutomaticallyFormated(dp))
            {
                datePicker.PreviewKeyDown += EnterPressed;
                datePicker.KeyUp += SetDateFormat;
            }
            else
            {
                datePicker.PreviewKeyDown -= EnterPressed;
                datePicker.KeyUp -= SetDateFormat;
            }
        }));

        public static bool GetIsAutomaticallyFormated(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAutomaticallyFormatedProperty);
        }

        public static void SetIsAutomaticallyFormated(DependencyObject obj, bool value)
        {
            obj.SetValue(IsAutomaticallyFormatedProperty, value);
        }

        private static void EnterPressed(object sender, KeyEventArgs e)
        {
            var datePicker = (DatePicker)sender;

            var digits = new string(datePicker.Text.Where(char.IsDigit).ToArray());

            if (e.Key == Key.Return)
            {
                if (digits.Length == 4)
                {
                    // Four digits get the current year appended. For example, text "12.05" gives
                    // "1205", and the two inserts then produce "12/05/" followed by the year.
                    digits += DateTime.Now.Year.ToString().PadLeft(4, '0');
                    var toFormatted = digits.Insert(2, "/").Insert(5, "/");

                    try
                    {
                        // DateTime.Parse reads the string with the current culture. An impossible
                        // value throws, and the text is cleared instead.
                        datePicker.SelectedDate = DateTime.Parse(toFormatted);
                    }
                    catch (Exception)
                    {
                        datePicker.Text = "";
                    }

                    // Marking Return handled in the tunneling phase keeps the bubbling KeyDown
                    // from normal handlers. Other digit counts leave Return unhandled.
                    e.Handled = true;
                }
                else if (digits.Length == 2)
                {
                    // Two digits are taken as the first field and get the current month and year,
                    // both zero-padded, making eight digits again.
                    digits += DateTime.Now.Month.ToString().PadLeft(2, '0');
                    digits += DateTime.Now.Year.ToString().PadLeft(4, '0');

                    var toFormatted = digits.Insert(2, "/").Insert(5, "/");

                    try
                    {
                        datePicker.SelectedDate = DateTime.Parse(toFormatted);
                    }
                    catch (Exception)
                    {
                        datePicker.Text = "";
                    }

                    e.Handled = true;
                }
            }

        }

        private static void SetDateFormat(object sender, KeyEventArgs e)
        {
            var datePicker = (DatePicker)sender;

            var digits = new string(datePicker.Text.Where(char.IsDigit).ToArray());
            // Any other digit count leaves the text untouched until more keys are typed.
            if (digits.Length == 8)
            {
                var formated = digits.Insert(2, "/").Insert(5, "/");
                try
                {
                    datePicker.SelectedDate = DateTime.Parse(formated);
                }
                catch (Exception)
                {
                    datePicker.Text = "";
                }
            }
        }
    }
}
