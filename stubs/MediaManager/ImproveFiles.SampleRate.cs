// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.SampleRate
{
    public partial class AllowedPreviewSampleLengthsMessage
    {
        public System.Collections.Generic.List<double> AllowedLengths { get; set; }
    }

    public partial class ImproverParams
    {

        public double OutputResolution { get; set; }

        public ImproveFiles.SampleRate.InputSampleRate InputSampleRate { get; set; }
        public ImproveFiles.SampleRate.EncodingType EncodingType { get; set; }

        public object PluginId { get; set; }
    }

    public partial class InputSampleRate
    {
        public double Value { get; set; }
        public bool IsUniversal { get; set; }

        public bool IsAuto { get; set; }
    }

    public partial class ParamsEditorVm : ImproveFiles.ParamsEditorVm
    {
        public ImproveFiles.SampleRate.EncodingTypes EncodingTypes { get; set; }
    }

    public partial class SampleRateEncodingType
    {
        public bool IsAuto { get; set; }

        public MediaImprovements.PluginInterfaces.Audio.SampleRate.eSampleRateEncodingType Value { get; set; }
    }

    public partial class EncodingType
    {
        public bool IsAuto { get; set; }

        public MediaImprovements.PluginInterfaces.Audio.SampleRate.eSampleRateEncodingType Value { get; set; }
    }

    public partial class EncodingTypes
    {
        public ImproveFiles.SampleRate.SampleRateEncodingType Selected { get; set; }
    }

}
