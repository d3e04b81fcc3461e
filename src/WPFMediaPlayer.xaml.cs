/*
 * A WPF user control that implements IMediaPlayer by forwarding calls to its MediaPlayer element,
 * and registers itself with the MediaPlayerNET singleton on construction. It saves the playback
 * position on Unloaded and restores it on Loaded. Dropped .srt files become subtitles on the
 * shared player data model. A skip button fades in and out while a fragment to skip exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GlobalPlayer;

namespace CytaRo
{
  /// <summary>
  /// Interaction logic for WPFMediaPlayer.xaml
  /// </summary>
  public partial class WPFMediaPlayer : UserControl, IMediaPlayer
  {
    #region Properties

    /// <summary>
    /// This is null when DataContext is not a GlobalPlayerControlsDataModel, so callers use ?. on
    /// it.
    /// </summary>
    public PlayerDataModel PlayerDataModel => (DataContext as GlobalPlayerControlsDataModel)?.CurrentPlayerDataModel;

    public string FilePath
    {
      // The property is write-only, and the value must be absolute; a relative string makes the
      // Uri constructor throw.
      set => MediaPlayer.Source = new System.Uri(value, System.UriKind.Absolute);
    }

    /// <summary>
    /// This tracks the last Play, Pause or Stop call, not the element's real playback state.
    /// </summary>
    public bool IsPlaying { get; private set; }

    public System.TimeSpan CurrentPosition
    {
      get => MediaPlayer.Position;
      set => MediaPlayer.Position = value;
    }

    /// <summary>
    /// This stays zero until the opened media reports a length in NaturalDuration.
    /// </summary>
    public System.TimeSpan Duration => MediaPlayer.NaturalDuration.HasTimeSpan
      ? MediaPlayer.NaturalDuration.TimeSpan
      : System.TimeSpan.Zero;

    public double Volume
    {
      get => MediaPlayer.Volume;
      set => MediaPlayer.Volume = value;
    }

    #endregion Properties

    #region Public Methods

    public void Pause()
    {
      IsPlaying = false;
      MediaPlayer.Pause();
    }

    public void Play()
    {
      IsPlaying = true;
      MediaPlayer.Play();
    }

    public void Stop()
    {
      IsPlaying = false;
      MediaPlayer.Stop();
      // Clearing Source here means the next Loaded event will not restore the saved position.
      MediaPlayer.Source = null;
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Holds the position saved by Unloaded until Loaded writes it back.
    /// </summary>
    private System.TimeSpan currentPosition;

    public WPFMediaPlayer()
    {
      InitializeComponent();
      // The most recently constructed control replaces any earlier one as the singleton's player.
      MediaPlayerNET.Instance.RealMediaPlayer = this;
    }

    #region Event Handlers

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      currentPosition = CurrentPosition;
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // The position is restored only while media is still set.
      if (MediaPlayer.Source != null)
      {
        CurrentPosition = currentPosition;
      }
    }
    
    private void UserControl_DragEnter(object sender, DragEventArgs e)
    {
      // The drop cursor shows Copy only if at least one dropped file has an .srt extension.
      if (GetSrtFiles(e).Count > 0)
      {
        e.Effects = DragDropEffects.Copy;
      }
      else
      {
        e.Effects = DragDropEffects.None;
      }
    }

    private void UserControl_Drop(object sender, DragEventArgs e)
    {
      var files = GetSrtFiles(e);
      // Each subtitle is added in drop order, then the first dropped path is selected as the
      // current subtitle, matched case-insensitively against the registered file paths.
      files.ForEach(MediaPlayerNET.Instance.AddSubtitle);
      var dataModel = MediaPlayerNET.Instance.getPlayerDataModel();
      dataModel.CurrentSubtitle = dataModel.SubtitleFiles
          .FirstOrDefault(s =>
              string.Equals(s.FilePath, files.FirstOrDefault(), System.StringComparison.OrdinalIgnoreCase));
    }

    private static List<string> GetSrtFiles(DragEventArgs e)
    {
      // A drop without file data yields an empty list, and .SRT also counts because the extension
      // check ignores case.
      return (e.Data.GetData(DataFormats.FileDrop) as string[] ?? new string[] { })
          .Where(f => Path.GetExtension(f).Equals(".srt", System.StringComparison.OrdinalIgnoreCase)).ToList();
    }

    protected override void OnPreviewMouseMove(MouseEventArgs e)
    {
      base.OnPreviewMouseMove(e);
      ShowSkipButton();
    }

    private void SkipButtonParent_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      ShowSkipButton();
    }

    private void ShowSkipButton()
    {
      // The button is animated only while there is a fragment to skip.
      if (PlayerDataModel?.CurrentFragmentToSkip == null) return;
      // Passing null stops the running fade so the local Opacity of 1 takes effect. The new
      // animation keeps the button visible for 3 s, fades it out over 1 s and holds it at 0, and
      // each call restarts that cycle.
      SkipButton.BeginAnimation(OpacityProperty, null);
      SkipButton.Opacity = 1;
      System.Windows.Media.Animation.DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation
        {
          From = 1,
          To = 0,
          BeginTime = System.TimeSpan.FromSeconds(3),
          Duration = System.TimeSpan.FromSeconds(1),
          FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd
        };
      SkipButton.BeginAnimation(OpacityProperty, animation);
    }

    private void SkipButton_MouseEnter(object sender, MouseEventArgs e)
    {
      ShowSkipButton();
    }

    private void SkipButton_Click(object sender, RoutedEventArgs e)
    {
      var endTime = PlayerDataModel?.CurrentFragmentToSkip.endTime;
      var currentTime = CurrentPosition.TotalSeconds;
      // The nullable comparison is false when endTime is null, and playback only ever seeks
      // forward: at 50 s with an end of 40 s, nothing happens.
      if (endTime > currentTime)
      {
        CurrentPosition = System.TimeSpan.FromSeconds(PlayerDataModel.CurrentFragmentToSkip.endTime);
      }
    }
    #endregion

    #endregion Private Methods
  }
}
