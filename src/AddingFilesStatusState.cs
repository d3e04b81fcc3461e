/*
 * A status state that, when built with a track collection, subscribes to that collection's
 * FileAdditionStarted event and writes the localised "Status_AddingFiles" text into
 * BasicStatus.Text each time an addition starts. It reports itself as the AddingFiles state and as
 * not volatile. Its start and stop hooks are empty, so this class never clears the text it sets.
 */
using System;
using BelsaTra.Utils;
using Converter;

namespace CytaRo
{
    /// <summary>
    /// Status state of the file addition: it stays shown after the addition ends, as the converter's
    /// resting display.
    /// </summary>
    class AddingFilesStatusState : StatusState
    {
        IConverterTrackCollection _trackCollection = null;

        public override eState Type
        {
            get { return eState.AddingFiles; }
        }

        public override bool IsVolatile
        {
            get { return false; }
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        void _trackCollection_FileAdditionStarted(IConverterFileAdditionProgress progress, bool silent)
        {
            // Both arguments are ignored, so every addition shows the same text whatever its
            // progress or silent flag.
            BasicStatus.Text = GUIUtils.GetStringResource("Status_AddingFiles");
        }

        /// <summary>
        /// This constructor subscribes to nothing, so a state built this way never changes the
        /// status text itself.
        /// </summary>
        public AddingFilesStatusState()
        {
        }

        public AddingFilesStatusState(IConverterTrackCollection trackCollection)
        {
            _trackCollection = trackCollection;
            // Nothing here removes the handler, because OnStop is empty; the collection therefore
            // keeps a reference to this state for as long as the collection lives.
            _trackCollection.FileAdditionStarted += _trackCollection_FileAdditionStarted;
        }
    }
}
