// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.AudioEffects
{
    public partial class ImproverParams
    {
    }

    public partial class ParamsEditorBs : ImproveFiles.AudioImprover.AudioParamsEditorBs
    {
    }
}
