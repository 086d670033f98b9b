/*
 * Contract that takes a paging window as an item offset (skip) and a count (take).
 */
namespace Syvalor.Libs.Wpf.Components.Interfaces
{
    public interface IPagerService
    {
        void Paginate(int skip, int take);
    }
}
