namespace Syvalor.Libs.Validator.Interfaces
{
    /// <summary>
    /// A null return means the value passed; any other string is an error message.
    /// </summary>
    public interface IPropertyRule<TProperty> : IPropertyRule
    {
        string Validate(TProperty property);
    }

    /// <summary>
    /// Non-generic base under which properties store their rules.
    /// </summary>
    public interface IPropertyRule
    {
    }
}
