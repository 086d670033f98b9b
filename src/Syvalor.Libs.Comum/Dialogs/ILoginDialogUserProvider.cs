/*
 * Asynchronous source of LoginDialogUser entries, queried by a string value.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syvalor.Libs.Comum.Dialogs
{
    public interface ILoginDialogUserProvider
    {
        Task<IEnumerable<LoginDialogUser>> GetUsers(string value);
    }
}
