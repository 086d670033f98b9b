using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syvalor.Libs.Comum.Dialogs
{
    public interface ISelectionItem
    {
        /// <summary>
        /// Valor que será exibido na tela
        /// </summary>
        string Display { get; }
    }

    public interface ISelectionItemProvider
    {
        /// <summary>
        /// Paged lookup: skip and take select the window of matches for the given text.
        /// </summary>
        Task<List<ISelectionItem>> Search(string text, int skip, int take);
    }
}
