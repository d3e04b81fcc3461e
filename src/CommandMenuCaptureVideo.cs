namespace CytaRo
{
    using System.Collections.Generic;
    using System.Windows;
    using Capture;
    using BelsaTra.RSControls.CommandMenuFramework;

    /// <summary>
    /// Capture-video command menu that, in queued mode, also takes deleted items out of the queued
    /// recording list before the usual deletion runs.
    /// </summary>
    public class CommandMenuCaptureVideo : CommandMenuVideoMiniWindow
    {
        public CommandMenuCaptureVideo()
        {
            this.playStopItem.IsItemVisible = true;

            // Hide and Delete are given the same command type.
            this.HideItem.CommandType = (CommandTypes)13;
            this.DeleteItem.CommandType = (CommandTypes)13;
        }

        #region Visual Dependancy Properties

        /// <summary>
        /// Registered as attached with no metadata, so the value is false unless it is set.
        /// </summary>
        public static readonly DependencyProperty IsQueuedModeProperty =
            DependencyProperty.RegisterAttached(
                "IsQueuedMode", typeof(bool), typeof(CommandMenuCaptureVideo));

        public bool IsQueuedMode
        {
            get { return (bool)this.GetValue(IsQueuedModeProperty); }
            set { this.SetValue(IsQueuedModeProperty, value); }
        }

        #endregion

        protected override bool OnDeleteItems(IEnumerable<CapturedItem> items, bool deleteFromMop)
        {
            // In queued mode each item is removed from the queued recordings first; the base
            // deletion runs in both modes and its result is returned.
            if (this.IsQueuedMode)
            {
                foreach (var item in items)
                    this.CaptureDataModel.VideoDataModel.QueuedMode.RemoveRecordingItem(item);
            }

            return base.OnDeleteItems(items, deleteFromMop);
        }
    }
}
