/*
 * Wraps VlcRunner's Player as an IVideoMediaPlayer with bindable state. While playing, a 100 ms
 * DispatcherTimer at ContextIdle priority raises change notices for all properties, so bindings
 * such as CurrentPosition follow playback. Play starts the timer, and Pause and Stop stop it after
 * a short delay. Audio tracks come from a lazily built MediaStreamCollection that LoadAsync
 * discards, and the end of media stops playback and raises Completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Threading;
using SolneTor;
using ManagedInterfaces;
using MediaManager;
using BelsaTra.Utils;
using VlcRunner;
using Player = VlcRunner.Player;

namespace CytaRo.Vlc;

public class VlcPlayerCore : BindableObject, IVideoMediaPlayer
{
    private readonly Player player;
    private readonly DispatcherTimer timer;
    private MediaStreamCollection? mediaStreams;
    private SubtitleFile? currentSubtitle;
    private List<FragmentToSkip>? fragmentsToSkip;
    private bool isUpdating;

    public event EventHandler? Completed;
    public event EventHandler<Exception>? ErrorOccurred;

    public SubtitleFileCollection Subtitles { get; } = new();

    static VlcPlayerCore()
    {
        // Runs once per process, before the first player is built, and gives the VLC runtime its
        // own fresh, empty log file.
        VlcRunner.App.LogPath = LogHelper.GetNewLogPath();
    }

    public VlcPlayerCore(Image image)
    {
        player = new(image);
        player.MediaEnded += OnMediaEnded;

        timer = new(DispatcherPriority.ContextIdle)
        {
            Interval = TimeSpan.FromMilliseconds(100)
        };
        timer.Tick += (_, _) => OnUpdate();
    }

    public PlaybackState PlaybackState => GetPlaybackState(player.PlaybackState);

    public double CurrentPosition
    {
        get => player.Position;
        set
        {
            player.Position = value;
            Notify();
        }
    }

    public double Duration => player.Duration;

    public double Volume
    {
        // Volume is 0 to 1 here and an int from 0 to 100 in VLC. The setter truncates, so 0.756
        // becomes 75.
        get => player.Volume / 100.0;
        set
        {
            player.Volume = (int)(value * 100);
            Notify();
        }
    }

    public double PlaybackSpeed
    {
        get => player.Rate;
        set
        {
            player.Rate = (float)value;
            Notify();
        }
    }

    public MediaStreamCollection MediaStreams
    {
        get
        {
            // Cached until LoadAsync clears it, so one media item keeps the same collection and
            // change handler.
            if(mediaStreams is not null)
            {
                return mediaStreams;
            }

            mediaStreams = new();
            var vlcAudioTracks = player.Tracks.OfType<AudioTrackInfo>().Select(t => new VlcAudioStream(t)).ToList();
            mediaStreams.SetAll(vlcAudioTracks);

            var currentAudioId = player.CurrentAudioTrackId;
            // Picks the track VLC reports as current, else the first track, else null when the
            // media has no audio.
            mediaStreams.CurrentAudio = vlcAudioTracks.FirstOrDefault(a => a.Id == currentAudioId) ?? vlcAudioTracks.FirstOrDefault();

            // From here on, choosing another CurrentAudio switches VLC's audio track.
            mediaStreams.IfPropertyChanged(OnAudioTrackChanged, nameof(MediaStreamCollection.CurrentAudio));

            return mediaStreams;
        }
    }

    public SubtitleFile? CurrentSubtitle
    {
        get => currentSubtitle;
        set => SetAndNotify(ref currentSubtitle, value);
    }

    public List<FragmentToSkip>? FragmentsToSkip
    {
        get => fragmentsToSkip;
        set => SetAndNotify(ref fragmentsToSkip, value);
    }

    private void OnAudioTrackChanged()
    {
        // Negative ids are not passed to VLC.
        if(MediaStreams.CurrentAudio is VlcAudioStream s && s.Id >= 0)
        {
            player.CurrentAudioTrackId = s.Id;
        }
    }

    public async Task<bool> LoadAsync(string filePathOrUrl)
    {
        try
        {
            // Dropping the cache makes the next MediaStreams read list the new media's tracks. Any
            // load exception turns into false.
            mediaStreams = null;
            await player.Load(filePathOrUrl);
            return true;
        }
        catch(Exception)
        {
            return false;
        }
    }

    public bool Play()
    {
        timer.Start();
        return player.Play();
    }

    public void Stop()
    {
        UIDispatcher.BeginInvokeIfNecessary_NoLog(() =>
        {
            player.Stop();

            // The timer is stopped about 100 ms later, so it may still tick and refresh bindings
            // after playback stops. OnUpdate below also refreshes them at once.
            _ = Task.Delay(100).ContinueWith(_ => timer.Stop());
        });
        OnUpdate();
    }

    public void Pause()
    {
        player.Pause();
        // As in Stop, the timer keeps running for about 100 ms before it is stopped.
        _ = Task.Delay(100).ContinueWith(_ => timer.Stop());
        OnUpdate();
    }

    private void OnMediaEnded(object? sender, EventArgs e)
    {
        Stop();
        // Stop is requested first, so Completed fires after playback has been stopped or queued to
        // stop.
        Completed?.Invoke(this, EventArgs.Empty);
    }

    private void OnUpdate()
    {
        try
        {
            // Skips a call that arrives while NotifyAll is still running. A failure is logged and
            // halts the timer, which ends periodic refreshes until Play starts it again.
            if(isUpdating)
                return;

            isUpdating = true;
            NotifyAll();
        }
        catch(Exception e)
        {
            LogHelper.Logger.ErrorExt(e, "Error updating media player state");
            timer.Stop();
        }
        finally
        {
            isUpdating = false;
        }
    }

    /// <summary>
    /// Reached maps to Stopped, and any state not listed maps to Unset.
    /// </summary>
    public static PlaybackState GetPlaybackState(PlayerInfo.States state) => state switch
    {
        PlayerInfo.States.Playing => PlaybackState.Playing,
        PlayerInfo.States.Reached => PlaybackState.Stopped,
        PlayerInfo.States.Buffering => PlaybackState.Buffering,
        PlayerInfo.States.Opening => PlaybackState.Opening,
        PlayerInfo.States.Error => PlaybackState.Error,
        PlayerInfo.States.Paused => PlaybackState.Paused,
        _ => PlaybackState.Unset
    };
}
