/*
 * Registers a fixed set of debug hot keys for a video session on a window's message source, and
 * removes them again. All state is kept in static fields, so a second AddHotKeys call replaces the
 * stored host and hot-key objects, and RemoveHotKeys acts on whatever the last call stored.
 */
using System.Windows;
using TormeraCapture.Video.Model.VideoRecording;
using BelsaTra.Utils;
using Utils;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
    public static class HotKeysManager
    {
        private static HotKeyHost debugHotKeyHost;
        private static DebugInfoHotKey debugInfoHotKey;
        private static VSyncAnalysisOnHotKey vsyncAnalysisOnHotKey;
        private static VSyncAnalysisOffHotKey vsyncAnalysisOffHotKey;
        private static ActiveTagPollingBrokenOnHotKey activeTagPollingBrokenOnHotKey;
        private static ActiveTagPollingBrokenOffHotKey activeTagPollingBrokenOffHotKey;

        public static void AddHotKeys(Window window, Capture.VideoSession videoSession)
        {
            // PresentationSource.FromVisual returns null until the window has a presentation
            // source, so this has to run after the window's handle exists.
            debugHotKeyHost = new HotKeyHost((System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromVisual(window));
            debugInfoHotKey = new DebugInfoHotKey(videoSession);
            vsyncAnalysisOnHotKey = new VSyncAnalysisOnHotKey(videoSession);
            vsyncAnalysisOffHotKey = new VSyncAnalysisOffHotKey(videoSession);
            activeTagPollingBrokenOnHotKey = new ActiveTagPollingBrokenOnHotKey(videoSession);
            activeTagPollingBrokenOffHotKey = new ActiveTagPollingBrokenOffHotKey(videoSession);
            // Keys are added in order. An already-registered key throws, which stops the sequence
            // so the keys after it are not added, and the exception is logged rather than
            // rethrown.
            try
            {
                debugHotKeyHost.AddHotKey(debugInfoHotKey);
                debugHotKeyHost.AddHotKey(vsyncAnalysisOnHotKey);
                debugHotKeyHost.AddHotKey(vsyncAnalysisOffHotKey);
                debugHotKeyHost.AddHotKey(activeTagPollingBrokenOnHotKey);
                debugHotKeyHost.AddHotKey(activeTagPollingBrokenOffHotKey);
            }
            catch (HotKeyAlreadyRegisteredException ex)
            {
                Logger.Instance().WriteLog(LogLevels.logINFO, "SaveVideosSessionWindow.AddHotKeys(): hotKey already registered " + ex.Message);
            }
        }

        public static void RemoveHotKeys()
        {
            // Only the host is checked, so calling this before AddHotKeys does nothing.
            if (debugHotKeyHost != null)
            {
                debugHotKeyHost.RemoveHotKey(activeTagPollingBrokenOnHotKey);
                debugHotKeyHost.RemoveHotKey(activeTagPollingBrokenOffHotKey);

                debugHotKeyHost.RemoveHotKey(vsyncAnalysisOnHotKey);
                debugHotKeyHost.RemoveHotKey(vsyncAnalysisOffHotKey);
                debugHotKeyHost.RemoveHotKey(debugInfoHotKey);
            }
        }
    }
}
