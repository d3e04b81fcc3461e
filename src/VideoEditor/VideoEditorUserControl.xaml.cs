using System.Threading.Tasks;
using System.Windows.Controls;
using BelsaTra.Utils;
using SolneTor;

namespace CytaRo.VideoEditor
{
    /// <summary>
    /// The video editor pane: the single-file view's video tab and the editor frame in the main
    /// window show it. It plays the edited file in MediaPlayer and shows its business logic's
    /// view model.
    /// </summary>
    public partial class VideoEditorUserControl : UserControl
    {
        VideoEditorBusinessLogic businessLogic;

        public VideoEditorUserControl()
        {
            InitializeComponent();
            // The single-file view reaches BusinessLogic (tab switch, unsaved-edit prompts) before
            // it hands the control an item, so the editor exists from the start.
            BusinessLogic = new VideoEditorBusinessLogic();
        }

        public VideoEditorBusinessLogic BusinessLogic
        {
            get => businessLogic;
            set
            {
                businessLogic = value;
                framesViewer.BusinessLogic = value;
                DataContext = value?.Vm;
            }
        }

        public VideoEditorVm Vm => BusinessLogic?.Vm;

        /// <summary>
        /// Opens the item's file in the editor; the single-file view calls this before it loads
        /// unsaved edits into Vm.
        /// </summary>
        public async Task SetItemDisplayData(ItemDisplayData itemDisplayData)
        {
            BusinessLogic ??= new VideoEditorBusinessLogic();
            await BusinessLogic.SetItemDisplayData(itemDisplayData);
            DataContext = Vm;
        }

        /// <summary>
        /// Applies the edits: the user chooses to overwrite the file or keep both, and the
        /// editor finishes with that choice. False when the dialog is cancelled.
        /// </summary>
        public Task<bool> OnApply()
        {
            var dialog = new OverwriteOrKeepBothDialog();
            if (dialog.ShowDialog() != true)
            {
                return Task.FromResult(false);
            }
            MediaPlayer.Source = null; // first release the single video file
            BusinessLogic.Finish(dialog.CommandButtonResult == 0 ? VideoEditorBusinessLogic.Results.OverwriteCurrentTrack : VideoEditorBusinessLogic.Results.KeepBothTracks);
            return Task.FromResult(true);
        }
    }
}
