// Stand-in for Prism's Prism.Regions, which no registry serves: the region interfaces that the parts
// call; the host application supplies the region manager.
namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        void RequestNavigate(string regionName, string source);
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegion
    {
        IRegionNavigationService NavigationService { get; }
    }

    public interface IRegionNavigationService
    {
        IRegionNavigationJournal Journal { get; }
    }

    public interface IRegionNavigationJournal
    {
        void GoBack();
    }
}
