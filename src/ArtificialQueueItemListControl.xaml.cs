/*
 * A list control for a capture data model: after construction, SetDataModel binds the view to the
 * model's audio part and hands the whole model to the embedded command menu, so the bindings and
 * the menu only work once it has been called.
 */
namespace CytaRo
{
    using System.Windows;
    using System.Windows.Controls;
    using Capture;

    public partial class ArtificialQueueItemListControl : UserControl
    {
        #region Non-UI members -----------------------------------------------------------------------

        /// <summary>
        /// Stays null until SetDataModel runs.
        /// </summary>
        private ICaptureDataModel dataModel = null;

        public ArtificialQueueItemListControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The argument must not be null, because the next lines dereference it.
        /// </summary>
        public void SetDataModel(ICaptureDataModel dataModel)
        {
            this.dataModel = dataModel;
            this.DataContext = this.dataModel.AudioDataModel;
            // The menu gets the full model, not just its audio part.
            this.commandMenuCaptureAudioQueue.CaptureDataModel = dataModel;
        }

        #endregion -----------------------------------------------------------------------------------

        #region UI-Elements Events -------------------------------------------------------------------

        private void artificialQueueListView_ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.artificialQueueListView.SelectedItem = -1;
        }

        #endregion -----------------------------------------------------------------------------------
    }
}
