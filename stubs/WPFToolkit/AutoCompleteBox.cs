// Stand-in for the WPF Toolkit's AutoCompleteBox, which no registry serves: an editable ComboBox.
namespace System.Windows.Controls
{
    public class AutoCompleteBox : ComboBox
    {
        public AutoCompleteBox()
        {
            IsEditable = true;
        }
    }
}
