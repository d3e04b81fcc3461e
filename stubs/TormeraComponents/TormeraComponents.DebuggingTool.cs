// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents.DebuggingTool
{
    public partial class AiImproversVm : System.Windows.Controls.Control
    {
        public System.Collections.IList CloudJobs { get; set; }

        public void Initialize(object pluginManager)
        {
        }
    }



}
