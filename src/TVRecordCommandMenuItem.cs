/*
 * Multi-state command menu item for recording a TV program, with start, stop and
 * record-via-browser actions. A TVRecordStateSelector chooses which state is shown, and
 * IsInternalRecording is pushed into it whenever that property is set. PlayList is bound in code
 * to the PlayList of the enclosing CommandMenu. On the Tormera TV player, the start and
 * browser-record clicks open a buy-now dialog instead of recording.
 */
using System.Linq;
using ManagedInterfaces;
using TormeraComponents;
using BelsaTra.RSControls.CommandMenuFramework;
using Dialog_API;

namespace CytaRo
{
    public partial class TVRecordCommandMenuItem : CommandMenuItemMultiStates
    {
        public static readonly System.Windows.DependencyProperty PlayListProperty = 
        System.Windows.DependencyProperty.Register("PlayList", typeof(CommonPlayListImpl), typeof(TVRecordCommandMenuItem));

        private TVRecordStateSelector stateSelector;
        private bool isInternalRecording;

        public bool IsInternalRecording
        {
            get
            {
                return isInternalRecording;
            }

            set
            {
                isInternalRecording = value;
                updateInternalState();
            }
        }

        public TVRecordCommandMenuItem()
        {
            // The field is set directly because the property setter calls updateInternalState,
            // which would reach a null selector before it is created below.
            isInternalRecording = true;
            this.InitializeComponent();

            // This isn't allowed from XAML, so do it here
            SetBinding(TVRecordCommandMenuItem.PlayListProperty, new System.Windows.Data.Binding("PlayList") { RelativeSource = new System.Windows.Data.RelativeSource { AncestorType = typeof(CommandMenu) } });
            // The selector is also kept in a typed field so updateInternalState can set its
            // IsInternalRecording.
            this.StateSelector = this.stateSelector = new TVRecordStateSelector();
            updateInternalState();
        }

        public CommonPlayListImpl PlayList
        {
            get { return (CommonPlayListImpl)this.GetValue(PlayListProperty); }
            set { base.SetValue(PlayListProperty, value); }
        }

        private void updateInternalState()
        {
            this.stateSelector.IsInternalRecording = IsInternalRecording;
        }


        private void showBuyNowDialogOnTormeraTVPlayer()
        {
            Dialog_API.DialogAPI.Instance.ShowBuyNowDialog(EnumTormeraFeatures.NORMAL);
        }


        private void RecordCommandMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (TormeraInfo.Instance.IsTormeraTVPlayer)
            {
                showBuyNowDialogOnTormeraTVPlayer();
            }
            else
            {
                var items = sender as CommandMenuItem;

                // Playback of the clicked item starts first, and only then does recording begin
                // for the TV program related to that menu item.
                Common.Cmf.PlayStopCommandMenuItem.playItem(items, this.PlayList);

                var tate = items.FirstRelatedItem as TVPrograms.TVProgramItem;

                TVProgramsPlayer.Instance.startRecordingInPlayer(tate);
            }
        }

        private void RecordStopCommandMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TVProgramsPlayer.Instance.stopRecording();
        }

        private void RecordViaBrowserCommandMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (TormeraInfo.Instance.IsTormeraTVPlayer)
            {
                showBuyNowDialogOnTormeraTVPlayer();
            }
            else
            {
                // Any running recording is stopped before recording through the browser starts.
                TVProgramsPlayer.Instance.stopRecording();

                var item = sender as CommandMenuItem;
                TVPrograms.TVProgramItem tvProgramItem = item.FirstRelatedItem as TVPrograms.TVProgramItem;

                TVProgramsPlayer.Instance.recordViaBrowser(tvProgramItem);
            }
        }
    }
}
