namespace Syvalor.Libs.Validator.Interfaces
{
    /// <summary>
    /// A null return means the value passed; any other string is an error message.
    /// </summary>
    public interface IPropertyRule<TProperty> : IPropertyRule
    {
        string Validate(TProperty property);
    }
}
