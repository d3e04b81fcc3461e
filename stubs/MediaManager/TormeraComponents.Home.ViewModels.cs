// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.Home.ViewModels
{
    public partial class HomeViewSection
    {

        public bool IsLoading { get; set; }

        public BelsaTra.Utils.SectionTypes SectionType { get; set; }
        public bool IsRelevant { get; set; }

        public TormeraComponents.Home.SectionVisibilityTypes VisibilityType { get; set; }
    }

    public partial class HomeViewSectionLoadedMessage
    {
        public BelsaTra.Utils.SectionTypes SectionType { get; set; }
    }

    public partial class HomeViewConfigParser
    {
        /// <summary>The config form of the home sections' order: their types, comma-separated.</summary>
        public static string SectionsToString(System.Collections.Generic.IEnumerable<BelsaTra.Utils.SectionTypes> sections)
        {
            return string.Join(",", sections);
        }
    }

    public partial class HomeViewModel
    {
        public TormeraComponents.Home.ViewModels.Sections Sections { get; set; }
    }


    public partial class Sections : System.Collections.ObjectModel.ObservableCollection<HomeViewSection>
    {
    }

}
