/*
 * Attribute storing two property paths, DysplayPath and SelectedValuePath, set in its constructor
 * and read through reflection.
 */
namespace Syvalor.Libs.Wpf.Components.Attributes
{
    public class CampoAutocompletavelAttribute : System.Attribute
    {
        public CampoAutocompletavelAttribute(string dysplayPath, string selectedValuePath)
        {
            this.DysplayPath = dysplayPath;
            this.SelectedValuePath = selectedValuePath;
        }

        public string DysplayPath { get; set; }
        public string SelectedValuePath { get; set; }
    }
}
