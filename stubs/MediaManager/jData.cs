// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace jData
{
    public partial class CurrentListData
    {
        public static void Add(TVPrograms.TVProgramItem arg1)
        {
        }
    }

    public partial class favorites
    {
        public partial class Favlist
        {
        }
    }
}
