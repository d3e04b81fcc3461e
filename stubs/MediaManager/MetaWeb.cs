// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MetaWeb
{
    public partial class MetaWebItemInfo
    {

        public string Description { get; set; }

        public MetaWebItemInfo(int id)
        {
        }
        public MetaWebItemInfo()
        {
        }
    }
}
