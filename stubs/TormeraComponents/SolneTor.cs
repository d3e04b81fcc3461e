// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace SolneTor
{
    public partial class GlobalItemDisplayDataModel : System.ComponentModel.INotifyPropertyChanged
    {
        public static SolneTor.GlobalItemDisplayDataModel Instance { get; set; } = new SolneTor.GlobalItemDisplayDataModel();

        private bool isEditMode;

        /// <summary>The item display chooses its edit view by this mode, so a change is notified.</summary>
        public bool IsEditMode
        {
            get => isEditMode;
            set
            {
                isEditMode = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsEditMode)));
            }
        }

        public double CurrentHeight { get; set; }

        public event System.EventHandler ItemDisplayContentChanged;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool IsAnyTagModified { get; set; }

        public bool IsOtherTagModified { get; set; }

        private SolneTor.CurrentDisplayItem currentDisplayItem = new SolneTor.CurrentDisplayItem();

        /// <summary>The item display shows this item, so a change is notified and its content changes with it.</summary>
        public SolneTor.CurrentDisplayItem CurrentDisplayItem
        {
            get => currentDisplayItem;
            set
            {
                currentDisplayItem = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(CurrentDisplayItem)));
                ItemDisplayContentChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public SolneTor.ToggleVideoModeCommand ToggleVideoModeCommand { get; set; } = new SolneTor.ToggleVideoModeCommand();

        public bool IsVideoMode { get; set; }

        /// <summary>The item shown when nothing is selected (the kernel hands it over, the player's kind of item).</summary>
        public SolneTor.CurrentDisplayItem EmptyItem { get; set; }

        /// <summary>The one list the item display follows (the kernel's current display list).</summary>
        public SolneTor.CurrentDisplayListInfo CurrentDisplayList { get; set; } = new SolneTor.CurrentDisplayListInfo();

        public System.Action actionAdjustItemDisplayHeight { get; set; }

        public void setMessage_CannotEnterEditMode(string arg1)
        {
        }
    }

    public partial class CurrentDisplayItem
    {

        public bool IsEditable { get; set; }

        public bool HasModifiedTags { get; set; }

        public bool IsNonMusicVideo { get; set; }

        public bool HasLyrics { get; set; }

        public bool DisplayAsFile { get; set; }

        // kept as an object so that the type loads without WPF (the tests run under Mono)
        private object primaryPicture;

        public System.Windows.Media.ImageSource PrimaryPicture { get => primaryPicture as System.Windows.Media.ImageSource; set => primaryPicture = value; }
        public bool IsVideo { get; set; }
    }

    public partial class ToggleVideoModeCommand
    {
        public void Execute(object arg1)
        {
        }
    }


    public partial class CurrentDisplayListInfo
    {
        /// <summary>A play list plays the item itself (GlobalPlayer.PlayList overrides this).</summary>
        public virtual void playDisplayItem(SolneTor.CurrentDisplayItem currentDisplayItem, bool arg2)
        {
        }
    }

}
