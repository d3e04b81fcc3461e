// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.FileEditor.Audio
{
    public partial class AudioCutterVm
    {

        public TormeraComponents.FileEditor.Audio.ActiveInterval ActiveInterval { get; set; }

        public bool IsPlaying { get; set; }

        public TormeraComponents.FileEditor.Audio.ExitExportPartMode ExitExportPartMode { get; set; } = new TormeraComponents.FileEditor.Audio.ExitExportPartMode();

        public TormeraComponents.FileEditor.Audio.TimelineInfo Timeline { get; set; } = new TormeraComponents.FileEditor.Audio.TimelineInfo();
        public bool HasChanges { get; set; }
    }

    public partial class AudioItem
    {

        public TormeraComponents.FileEditor.Audio.TimeIntervalInfo TimeInterval { get; set; } = new TormeraComponents.FileEditor.Audio.TimeIntervalInfo();

        public double TimeLength { get; set; }
        public double TimeOffset { get; set; }
    }

    public partial class AudioTimeInterval
    {

        public sbyte End { get; set; }

        public sbyte FadeOutStart { get; set; }

        public sbyte FadeInEnd { get; set; }

        public sbyte Start { get; set; }

        public object Geometry { get; set; }
        public object Clone { get; set; }
    }

    public partial class ActiveInterval
    {

        public int FadeOutStart { get; set; }

        public int Start { get; set; }

        public int FadeInEnd { get; set; }
        public int End { get; set; }
    }

    public partial class ExitExportPartMode
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class TimeIntervalInfo
    {
        public double Length { get; set; }
    }

    public partial class TimelineInfo
    {

        public TormeraComponents.FileEditor.TimeInterval CurrentInterval { get; set; } = new TormeraComponents.FileEditor.TimeInterval();

        public int CurrentPosition { get; set; }
        public object ExportPartInterval { get; set; }
    }



}
