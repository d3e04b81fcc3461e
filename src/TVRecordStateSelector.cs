/*
 * Chooses the state index for the record menu item. In internal-recording mode it returns 1 while
 * the displayed item plays and recording runs, 0 when recording can start, and -1 otherwise. In
 * the other mode it returns 2 when recording can start and -1 otherwise. The Tormera TV player
 * always gets 0 or 2.
 */
using SolneTor;
using BelsaTra.RSControls.CommandMenuFramework;
using TormeraComponents;

namespace CytaRo
{
    class TVRecordStateSelector : SingleItemStateSelector<IItemDisplayDataProvider>
    {
        public bool IsInternalRecording { get; set; }

        protected override int GetStateIndex(IItemDisplayDataProvider item)
        {
            var globalPlayerControlsDataModel = GlobalPlayer.GlobalPlayerControlsDataModel.Instance;
            var isEnabledStartRecording = globalPlayerControlsDataModel.IsEnabledStartRecording;

            if (IsInternalRecording)
            {
                if (TormeraInfo.Instance.IsTormeraTVPlayer)
                {
                    return 0;
                }
                else
                {
                    // The displayed item is cast to GlobalPlayer.PlayableItem, so any other type
                    // throws here.
                    var isPlaying = ((GlobalPlayer.PlayableItem)item.getDisplayItem()).IsPlaying;
                    var isRecording = globalPlayerControlsDataModel.IsRecording;

                    return isPlaying && isRecording ? 1 : isEnabledStartRecording ? 0 : -1;
                }
            }
            else
            {
                if (TormeraInfo.Instance.IsTormeraTVPlayer)
                {
                    return 2;
                }
                else
                {
                    return isEnabledStartRecording ? 2 : -1;
                }
            }
        
        }
    }
}
