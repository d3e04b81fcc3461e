// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager
{
    public partial class SubtitleFile
    {
        [System.Flags]
        public enum SubtitleTypes
        {
            None = 0,
            Imported = 1,
        }

        public SubtitleTypes SubtitleType { get; set; }

        public SubtitleItemInfo GetSubtitleItem(double time)
        {
            return default;
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public string Language { get; set; }

        public bool IsDefault { get; set; }
    }
}

namespace MediaManager.Model
{
    public partial class Device
    {
        public bool IsPlugin { get; set; }
    }
}

namespace MediaManager.BackgroundJobs
{
    /// <summary>The organizer's background jobs (copies to devices); its view model raises the changes the views watch.</summary>
    public partial class BackgroundJobsManager
    {
        public object Vm { get; set; }
    }
}

namespace MediaManager.BackgroundJobs.CopyJob
{
    public partial class CopyItem : BelsaTra.Utils.FileItem
    {
    }
}

namespace ImproveFiles
{
    public partial class MediaFileInfo : global::MediaFileVm
    {
    }
}

public partial class OtherFileVm : FileVm
{
}

public partial class EditableDataInfo2 : ManagedInterfaces.EditableItems.IEditableData
{
    public void DiscardChanges()
    {
        IsInEditMode = false;
    }

    public void SaveChanges()
    {
        IsInEditMode = false;
    }
}

namespace MediaManager.BackgroundJobs
{
    public partial class BackgroundJobsManager
    {
        /// <summary>The job item of the file, or null when no background job holds it.</summary>
        public BelsaTra.Utils.FileItem GetFileItem(MediaManager.Model.FileBase file)
        {
            return null;
        }
    }
}

namespace MediaManager.SpecializedCollections.Grouping
{
    public enum GroupItemType
    {
        TYPE_AUDIO_ITEM,
        TYPE_VIDEO_ITEM,
        TYPE_GROUP,
    }

    /// <summary>An item of a grouped list: a group header or one of its items.</summary>
    public partial interface IGroupItem
    {
        GroupItemType Type { get; }
    }
}

namespace BelsaTra.ArtistBrowser
{
    public partial class SearchProposalItem
    {
        public bool DontCreateHistoryItem { get; set; }
    }

    public partial class SpecialProposal_MyMusic : SearchProposalItem
    {
    }
}

