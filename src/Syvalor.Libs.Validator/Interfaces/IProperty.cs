/*
 * The contract every registered property meets: yield error messages for an owner.
 */
using System.Collections.Generic;

namespace Syvalor.Libs.Validator.Interfaces
{
    public interface IProperty<Owner>
    {
        IEnumerable<string> Validate(Owner owner);
    }
}
