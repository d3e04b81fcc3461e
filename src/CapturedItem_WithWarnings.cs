/*
 * Wraps a CaptureCoreItem_WithWarnings in a captured item, so the hooking frame rate values set by
 * that core travel with it. It then copies the description, processing state and status from the
 * constructor arguments.
 */
using ManagedInterfaces;
using SolneTor;
using CaptureCore;
using System.ComponentModel;

namespace CytaRo
{
    // -------------------------------------------------------------
    // Class (just for the visual studio designer!)
    // -------------------------------------------------------------
    class CapturedItem_WithWarnings : Capture.CapturedItem
    {
        public CapturedItem_WithWarnings(int id, string description, SolneTor.ProcessingStateType processingState, string processingStatus) 
            : base(new CaptureCoreItem_WithWarnings(), new ManagedSolneTortate())
        {
            this.CoreItem.Description = description;
            tormeraItem.ProcessingState = processingState;
            tormeraItem.ProcessingStatus = processingStatus;

            // Runs last, on an item whose description and processing fields are already set.
            setVideoWasAlreadyRunningWhenRecordingStarted();
        }        
    }    
}
