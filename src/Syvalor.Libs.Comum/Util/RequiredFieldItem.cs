namespace Syvalor.Libs.Comum.Util
{
    /// <summary>
    /// One required field, by group id and field name, as RequiredFieldManager stores it.
    /// </summary>
    public class RequiredFieldItem
    {
        public RequiredFieldItem(int group, string name)
        {
            Group = group;
            Name = name;
        }

        public int Group { get; set; }
        public string Name { get; set; }
    }
}
