// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace GlobalPlayer
{
    public partial class GlobalPlayerControlsDataModel
    {

        public GlobalPlayer.CurrentPlayList CurrentPlayList { get; set; } = new GlobalPlayer.CurrentPlayList();

        public void setItemDisplayOnlyMode()
        {
        }

        public bool IsVideoBeforeFullScreenItemDisplayOnly { get; set; }

        public bool IsVideoBeforeFullScreenInMain { get; set; }

        public void restorePreviousState()
        {
        }

        public void setFullScreenMode()
        {
        }

        public void setEmbeddedMode()
        {
        }

        public void setDetachedMode()
        {
        }

        public bool IsVideoFullScreen { get; set; }

        public GlobalPlayer.PlayableItem CurrentPlayingItem { get; set; } = new GlobalPlayer.PlayableItem();

        public GlobalPlayer.ItemPlayerBase getCurrentItemPlayer()
        {
            return default;
        }

        public GlobalPlayer.CurrentPlayerDataModel CurrentPlayerDataModel { get; set; } = new GlobalPlayer.CurrentPlayerDataModel();

        public GlobalPlayer.PlayerCommandState PlayerCommandState { get; set; } = new GlobalPlayer.PlayerCommandState();
        public static GlobalPlayer.GlobalPlayerControlsDataModel Instance { get; set; } = new GlobalPlayer.GlobalPlayerControlsDataModel();

        public bool PlayTVInIE { get; set; }

        public bool IsMuted { get; set; }

        public int Volume { get; set; }

        public bool IsRecording { get; set; }

        public bool IsEnabledStartRecording { get; set; }

        public bool IsVideoEmbedded { get; set; }

        public System.Windows.Rect rectVideoWindow { get; set; }

        public void toggleFullScreen()
        {
        }

        public bool IsVideoDetached { get; set; }

        public bool HideTVHtmlVideoControls { get; set; }

        public void restoreFromFullScreen()
        {
        }

        public event System.EventHandler OnPopToFront;

        public bool IsPlayingVideo { get; set; }

        public bool IsPlayCommandInProgress { get; set; }

        public void setPlayingItemNEW(SolneTor.ItemDisplayData disItem)
        {
        }

        public bool UseShuffle()
        {
            return IsShuffleOn;
        }

        public TormeraComponents.LoopPlayMode LoopPlayState { get; set; }

        public bool StopAfterCurrentTrack { get; set; }

        public void onMainWndFoldingStateChanged(bool arg1)
        {
        }

        public void toggleItemDisplayOnlyMode()
        {
            IsItemDisplayOnlyMode = !IsItemDisplayOnlyMode;
        }

        public double VideoSizeFactor { get; set; }

        public System.Windows.Size DetachedVideoSize { get; set; }

        public bool IsVideoSizeBound { get; set; }

        public bool IsItemDisplayOnlyMode { get; set; }

        public void startUpdateTimer()
        {
        }

        public event System.EventHandler OnForceHideVideoWindowEvent;

        public event System.EventHandler OnAdjustVideoWindow;

        public bool IsShuffleOn { get; set; }

        public void HandleKey(object key)
        {
        }

        public void initVideoPlayerGUI(GlobalPlayer.VideoPlayerHost host, object videoPlayerUserControl_Main, object videoPlayerUserControl_MP, object videoPlayerUserControl_ItemDisplayOnlyMode, object videoPlayerUserControl, object videoPlayerUserControl2)
        {
        }
    }

    public partial interface ICustomLivePlayer
    {
        bool PlayItem(object item);
    }

    public partial interface IMediaPlayer
    {

        event System.EventHandler Completed;

        void Pause();

        bool Play();

        double PlaybackSpeed { get; set; }

        double CurrentPosition { get; set; }

        void Stop();

        event System.EventHandler<System.Exception> ErrorOccurred;
        System.Threading.Tasks.Task<bool> LoadAsync(string path);

        BelsaTra.Utils.PlaybackState PlaybackState { get; }
    }

    public partial interface IPlayable
    {
    }

    public partial interface IVideoPlayerUserControl
    {

        void setVisible(bool visible);
        System.Windows.Controls.Panel VideoPlaceHolder { get; set; }
    }


    public partial class MediaPlayerNET
    {
        public static GlobalPlayer.MediaPlayerNET Instance { get; set; } = new GlobalPlayer.MediaPlayerNET();

        public int DefaultEncodingCode { get; set; }

        public GlobalPlayer.GetPlayerDataModel getPlayerDataModel()
        {
            return default;
        }

        public System.Action<string> AddSubtitle { get; set; }

        public System.Windows.Controls.UserControl RealMediaPlayer { get; set; }

        public static string GetFilePath(GlobalPlayer.PlayableItem currentPlayingItem)
        {
            return default;
        }
    }

    public partial class PlayList
    {
        public bool IS_SINGLE_STATION_PLAYLIST { get; set; }


        public static GlobalPlayer.LivePlayerInstance LivePlayerInstance { get; set; } = new GlobalPlayer.LivePlayerInstance();

        public GlobalPlayer.ICustomLivePlayer customLivePlayer { get; set; }

        public void stopCurrentItem()
        {
        }

        public void playObject(object playItem, bool arg2)
        {
        }

        public bool playPlayableItem(SolneTor.ItemDisplayData disItem, bool popUpVideoWindow, bool next)
        {
            return default;
        }

        public BelsaTra.Utils.LivingItemIndexHelper livingItemIndexHelper { get; set; }

        public void setLivingItemIndexHelper(BelsaTra.Utils.LivingItemIndexHelper helper)
        {
            livingItemIndexHelper = helper;
        }

        public bool CanPlayPrevious { get; set; }

        public bool CanPlayNext { get; set; }

        public void applyNewSelectionToItemDisplay(SolneTor.ItemDisplayData itemDisplayData)
        {
            TormeraComponents.ItemDisplayAndPlayerBusinessLogic.Instance.setCurrentDisplayItem(null, itemDisplayData);
        }

        public bool DontSendSelectionChange { get; set; }

        public virtual bool isEmpty()
        {
            return default;
        }

        protected virtual SolneTor.ItemDisplayData startPlayNext(GlobalPlayer.PlayableItem currentPlayingItem, bool popUpVideoWindow, bool withError)
        {
            return default;
        }

        protected virtual SolneTor.ItemDisplayData startPlayPrev(GlobalPlayer.PlayableItem currentPlayingItem)
        {
            return default;
        }

        public virtual SolneTor.ItemDisplayData selectPreviousItem(GlobalPlayer.PlayableItem currentItem, bool playableOnly)
        {
            return default;
        }

        public virtual SolneTor.ItemDisplayData selectNextItem(GlobalPlayer.PlayableItem currentItem, bool playableOnly, bool withError)
        {
            return default;
        }

        public virtual void selectItemBasedOnUId(string uid)
        {
        }

        public virtual void selectCurrentDisplayItem(GlobalPlayer.PlayableItem item)
        {
        }

        public virtual void updateNextAndPrevButtonsState()
        {
        }

        public void setDisplayItemAndPlay(SolneTor.ItemDisplayData itemToPlay)
        {
        }

        public bool IsTormeraServerList { get; set; }

        /// <summary>A row is display data itself or hands it out.</summary>
        public SolneTor.ItemDisplayData convertToItemDisplayData(object arg1)
        {
            return arg1 as SolneTor.ItemDisplayData ?? (arg1 as SolneTor.IItemDisplayDataProvider)?.getDisplayItem();
        }

        protected internal virtual SolneTor.ItemDisplayData getSelectedObject()
        {
            return default;
        }

        protected virtual void Unload()
        {
        }
        protected virtual void playDisplayItem(SolneTor.ItemDisplayData displayItem, bool popUpVideoWindow, bool nextOnError)
        {
        }
    }

    public partial class PlayableItem
    {

        public SolneTor.ItemDisplayData getDisplayItem()
        {
            return default;
        }

        public bool CanStartPlay { get; set; }
        public bool IsPlaying { get; set; }
    }

    public partial class PlayerDataModel
    {

        public GlobalPlayer.CurrentFragmentToSkip CurrentFragmentToSkip { get; set; }

        public bool IsRecording { get; set; }

        public int BufferedPosition { get; set; }

        public double SeekPosition { get; set; }

        public void setTotalTime(int arg1)
        {
        }
        public void setCurrentTime(int arg1)
        {
        }

        public void setPlayingState(GlobalPlayer.PlayingStateType newPlayingState)
        {
            PlayingState = newPlayingState;
        }

        public GlobalPlayer.PlayingStateType PlayingState { get; set; }
    }

    public enum PlayerMediaState
    {
        Playing,
        Paused,
        Buffering,
        Error,
    }

    public enum PlayingStateType
    {
        Playing,
        Paused,
        Buffering,
    }

    public partial class VideoPlayerHost
    {

        public VideoPlayerHost(object videoPlaceHolder, System.Collections.Generic.List<System.IDisposable> disposableMfcDialogs)
        {
        }
        public VideoPlayerHost()
        {
        }
    }

    public partial class CurrentPlayList
    {

        public bool CanPlayPrevious { get; set; }

        public void playPreviousItem(GlobalPlayer.PlayableItem currentPlayingItem)
        {
        }

        public bool CanPlayNext { get; set; }

        public void playNextItem(GlobalPlayer.PlayableItem currentPlayingItem, bool arg2)
        {
        }

        public void togglePause()
        {
        }
        public void stopCurrentItem()
        {
        }
    }

    public partial class CurrentPlayerDataModel
    {

        public bool IsPauseAllowed { get; set; }

        public bool IsStopAllowed { get; set; }

        public double lastSeekSliderPosition { get; set; }

        public bool NeedsToDelayPositionUpdateAfterSeeking { get; set; }

        public int CurrentTime { get; set; }

        public double TotalTime { get; set; }

        public double? tryGetNewSliderPosition()
        {
            return default;
        }

        public void setCurrentTime(int arg1)
        {
        }

        public int getTotalTime()
        {
            return default;
        }
        public GlobalPlayer.PlayingStateType PlayingState { get; set; }
    }

    public partial class CurrentPlayingItem
    {
    }

    public partial class ItemPlayerBase
    {
        public static readonly object PlaybackStartedToken = new object();

        public bool trySeekTo(double percentageTimePosition)
        {
            return default;
        }

        public bool CanSeekWhilePaused { get; set; }
        public bool CanAutoUpdateTimeAndPosition { get; set; }
    }

    public partial class LivePlayerInstance
    {
        // The browser engine is absent: each ID gets an empty native child window, as EmptyDialogWrapper makes.
        private readonly System.Collections.Generic.Dictionary<string, System.IntPtr> browserWindows = new System.Collections.Generic.Dictionary<string, System.IntPtr>();

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern System.IntPtr CreateWindowEx(int exStyle, string className, string windowName, int style, int x, int y, int width, int height, System.IntPtr parent, System.IntPtr menu, System.IntPtr instance, System.IntPtr param);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DestroyWindow(System.IntPtr hwnd);

        public void DestroyBrowserWindow(string iD)
        {
            if (browserWindows.TryGetValue(iD, out System.IntPtr hwnd))
            {
                DestroyWindow(hwnd);
                browserWindows.Remove(iD);
            }
        }
        public System.IntPtr CreateBrowserWindow(string iD, System.IntPtr handle)
        {
            const int WS_CHILD = 0x40000000;
            System.IntPtr hwnd = CreateWindowEx(0, "STATIC", string.Empty, WS_CHILD, 0, 0, 0, 0, handle, System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero);
            browserWindows[iD] = hwnd;
            return hwnd;
        }
    }

    public partial class PlayerCommandState
    {

        public bool IsPaused { get; set; }

        public bool PreviousCommandEnabled { get; set; }

        public bool NextCommandEnabled { get; set; }

        public bool PauseCommandEnabled { get; set; }

        public bool StopCommandEnabled { get; set; }
        public bool PlayCommandEnabled { get; set; }
    }


    public partial class CurrentFragmentToSkip
    {
        public double endTime { get; set; }
    }

    public partial class GetPlayerDataModel
    {
        public GlobalPlayer.SubtitleFiles SubtitleFiles { get; set; }

        public object CurrentSubtitle { get; set; }
    }


    public partial class SubtitleFiles
    {
        public object FirstOrDefault(System.Func<object, bool> arg1)
        {
            return default;
        }
    }


}
