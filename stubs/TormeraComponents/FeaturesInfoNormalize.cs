// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents
{
    public partial class FeaturesInfo
    {
        /// <summary>The kernel's volume normalisation of one file (absent here: the file stays as it is).</summary>
        public void normalizeFile(string file)
        {
        }
    }
}
