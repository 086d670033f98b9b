namespace Syvalor.Libs.Validator.Interfaces
{
    /// <summary>
    /// Non-generic side of AbstractValidator, by which the mediator finds validators in an assembly.
    /// </summary>
    public interface IValidator
    {
    }
}
