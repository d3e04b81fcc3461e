/*
 * Backs a debugging page that adds and removes fake test data and sets fake video-edit options.
 * Commands built in the constructor add cloned music or Mae files, create or delete playlists
 * whose names start with "#FAKE#", or call server cleanup on the synced playlist collections, and
 * each ends by calling LoadDataAsync. LoadData runs on a worker task, recounts the fakes, and
 * recomputes deleted playlists and unreachable entries into bindable properties. Fake files are
 * recognized only by ClipUid "FAKE", which CreateFakeItem sets. The video properties read and
 * write EditVideoPpqJob.FakeOptions directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TormeraComponents.TormeraSync;
using TormeraComponents.FileEditor.Video;
using SolneTor;
using Capture;
using ManagedInterfaces;
using MediaManager;
using MediaManager.Model;
using MediaManager.TabPlaylists;
using MediaManager.ViewModel;
using ManagedInterfaces;

namespace CytaRo.DebuggingTool {

  public class MoPageVm : BindableObject {

    /// <summary>
    /// Shared by all instances and incremented for each clone, so every fake file gets a distinct
    /// path suffix.
    /// </summary>
    private static int fakeId = 1;

    /// <summary>
    /// The plain fields hold counts that LoadData refreshes, and the New... fields hold how many
    /// items the next command creates.
    /// </summary>
    private int fakeMusicFiles;
    private int newFakeMusicFiles;

    private int fakeMaeFiles;
    private int newFakeMaeFiles;

    private int fakePlaylists;
    private int newFakePlaylists;
    private int minFakePlaylistEntries;
    private int maxFakePlaylistEntries;

    private List<PlaylistDescription> deletedPlaylists;
    private List<PlaylistEntry> unreacheablePlaylistEntries;
    
    private bool invalidVideoAdIntervals;
    /// <summary>
    /// The initial text is built from intervals already in EditVideoPpqJob.FakeOptions, joined by
    /// ", ", or is null when there are none.
    /// </summary>
    private string videoAdIntervals = EditVideoPpqJob.FakeOptions.VideoAdIntervals?.Count > 0 ? string.Join(", ", EditVideoPpqJob.FakeOptions.VideoAdIntervals.Select(i => $"{Format(i.startTime)}-{i.endTime}")) : null;

    /// <summary>
    /// Every SpeechBoostMode value, offered as the choices for SpeechBoostMode.
    /// </summary>
    public List<SpeechBoostMode> AllBoostModes { get; } = Enum.GetValues(typeof(SpeechBoostMode)).OfType<SpeechBoostMode>().ToList();

    public MoPageVm() {

      ClearFakeMusicFilesCommand = new RelayCommand(() => {
        // Deletes every file GetFakeMusicFiles matches at this moment, then refreshes the counts.
        MoManager.Instance.MusicOrganizer.DeleteFiles(GetFakeMusicFiles(), false, false);
        LoadDataAsync();
      });

      ClearFakeMaeFilesCommand = new RelayCommand(() => {
        MoManager.Instance.MusicOrganizer.DeleteFiles(GetFakeMaeFiles(), false, false);
        LoadDataAsync();
      });

      NewFakeMusicFilesCommand = new RelayCommand(() => {
        // The sources are music files in the primary device's collection, and each fake clones one
        // picked at random; the fixed seed gives the same sequence of picks each time the command
        // runs.
        var pcItems = MoManager.Instance.DeviceManager.Vm.PrimaryDevice.Collection.Files.Select(f => f.Entity).OfType<MediaFile>().Where(f => f.IsMusic).ToList();
        var r = new Random(10);
        var fakes = Enumerable.Range(0, newFakeMusicFiles).Select(i => CreateFakeItem(pcItems[r.Next(pcItems.Count)])).ToArray();
        MoManager.Instance.AddFiles(fakes);
        LoadDataAsync();
      });

      NewFakeMaeFilesCommand = new RelayCommand(() => {
        // Here the sources are PC-device Mae files from the data provider rather than the primary
        // device collection.
        var pcItems = MoManager.Instance.DataProvider.MediaFiles.Where(f => f.Device.Type == DeviceTypes.pc && f.IsMae).ToList();
        var r = new Random(10);
        var fakes = Enumerable.Range(0, newFakeMaeFiles).Select(i => CreateFakeItem(pcItems[r.Next(pcItems.Count)])).ToArray();
        MoManager.Instance.AddFiles(fakes);
        LoadDataAsync();
      });

      ClearFakePlaylistsCommand = new RelayCommand(() => {
        // ToList takes a snapshot of the matching playlists, so the deletions do not run against
        // the live query they come from.
        foreach (var fakePlaylist in GetFakePlaylists().ToList()) {
          MoManager.Instance.PlaylistsTabBusinessLogic.DeletePlaylist(fakePlaylist);
        }
        LoadDataAsync();
      });

      NewFakePlaylistsCommand = new RelayCommand(() => {
        var files = MoManager.Instance.DataProvider.MediaFiles.ToList();
        var r = new Random();
        for (var i = 0; i < newFakePlaylists; i++) {
          // Numbering continues after the current count: with FakePlaylists 2 and NewFakePlaylists
          // 3, the names are #FAKE#_003, #FAKE#_004 and #FAKE#_005. The prefix is what
          // GetFakePlaylists matches.
          var playlistName = $"#FAKE#_{FakePlaylists + i + 1:000}";
          var playlist = MoManager.Instance.PlaylistsTabBusinessLogic.CreateNewPlaylist(playlistName);
          // Random.Next excludes its upper bound, so with min 5 and max 10 a playlist gets 5 to 9
          // entries, or fewer if there are fewer files.
          var entries = r.Next(minFakePlaylistEntries, maxFakePlaylistEntries);
          // The list is reshuffled for each playlist, so each playlist takes a different first
          // slice of the files.
          files.Shuffle(-1);
          var pcItems = files.Take(entries).ToList();
          MoManager.Instance.PlaylistsTabBusinessLogic.AddToPlaylist(playlist, pcItems);
        }
        LoadDataAsync();
      });

      CleanupPlaylistsCommand = new RelayCommand(() => {
        (GetTormeraSync().Playlists as SyncCollection<PlaylistDescription>).CleanupServerData();
        LoadDataAsync();
      });

      CleanupPlaylistEntriesCommand = new RelayCommand(() => {
        (GetTormeraSync().PlaylistEntries as SyncCollection<PlaylistEntry>).CleanupServerData();
        LoadDataAsync();
      });

    }

    public int FakeMusicFiles {
      get => fakeMusicFiles;
      set => SetAndNotify(ref fakeMusicFiles, value);
    }

    public int NewFakeMusicFiles {
      get => newFakeMusicFiles;
      set => SetAndNotify(ref newFakeMusicFiles, value);
    }

    public int FakeMaeFiles {
      get => fakeMaeFiles;
      set => SetAndNotify(ref fakeMaeFiles, value);
    }

    public int NewFakeMaeFiles {
      get => newFakeMaeFiles;
      set => SetAndNotify(ref newFakeMaeFiles, value);
    }

    public int FakePlaylists {
      get => fakePlaylists;
      set => SetAndNotify(ref fakePlaylists, value);
    }

    public int NewFakePlaylists {
      get => newFakePlaylists;
      set => SetAndNotify(ref newFakePlaylists, value);
    }

    public int MinFakePlaylistEntries {
      get => minFakePlaylistEntries;
      set => SetAndNotify(ref minFakePlaylistEntries, value);
    }

    public int MaxFakePlaylistEntries {
      get => maxFakePlaylistEntries;
      set => SetAndNotify(ref maxFakePlaylistEntries, value);
    }

    public List<PlaylistDescription> DeletedPlaylists {
      get => deletedPlaylists;
      set => SetAndNotify(ref deletedPlaylists, value);
    }

    public List<PlaylistEntry> UnreacheablePlaylistEntries {
      get => unreacheablePlaylistEntries;
      set => SetAndNotify(ref unreacheablePlaylistEntries, value);
    }

    public string VideoAdIntervals {
      get => videoAdIntervals;
      set {
        // Parsing runs only when the text actually changed. Each comma-separated token must be
        // start-end, with start before end, and one bad token empties the whole list. Example:
        // "0:10-0:40, 90-1:45" gives 10–40 s and 90–105 s, while adding ", 2:00" clears both.
        if (SetAndNotify(ref videoAdIntervals, value)) {
          var intervals = new List<FragmentToSkip>();
          foreach (var trimmed in (value ?? "").Split(',').Select(t => t.Trim())) {
            var splitted = trimmed.Split('-');
            if (splitted.Length == 2 && TryParse(splitted[0], out var start) && TryParse(splitted[1], out var end) && start < end) {
              intervals.Add(new FragmentToSkip {
                startTime = start.TotalSeconds,
                endTime = end.TotalSeconds,
                isStartMomentKnown = true,
                isEndMomentKnown = true,
                type = EFragmentType.ad,
                title = "Ad"
              });
            } else {
              intervals.Clear();
              break;
            }
          }
          // Sorted by start time, so the order in which intervals are typed does not matter.
          intervals = intervals.OrderBy(a => a.startTime).ToList();
          EditVideoPpqJob.FakeOptions.VideoAdIntervals = intervals;
          // The flag is set only when non-empty text yields no intervals. Empty or null text
          // splits into one empty token, which clears the list and leaves the flag false.
          InvalidVideoAdIntervals = !string.IsNullOrEmpty(value) && intervals.Count == 0;
        }
      }
    }

    /// <summary>
    /// Converts seconds to ticks at 10,000,000 per second, so 75 gives "1:15" and 3725 gives
    /// "1:02:05".
    /// </summary>
    private static string Format(double time) {
      var ts = TimeSpan.FromTicks((long)(time * 10000000));
      var format = @"m\:ss";
      if (ts.TotalHours >= 1.0) format = @"h\:mm\:ss";
      return ts.ToString(format);
    }

    /// <summary>
    /// Accepts plain seconds such as "90" or "12.5" with an en-US decimal point. It also accepts
    /// m:ss, which is padded to "00:m:ss" so TimeSpan reads it as hours:minutes:seconds, and
    /// h:mm:ss. Input with three or more colons fails.
    /// </summary>
    private static bool TryParse(string input, out TimeSpan timeSpan) {
      var ci = System.Globalization.CultureInfo.GetCultureInfo("en-US");
      switch (input.Count(c => c == ':')) {
        case 0: {
          if (double.TryParse(input, System.Globalization.NumberStyles.Number, ci, out var seconds)) {
            timeSpan = TimeSpan.FromSeconds(seconds);
            return true;
          }
          timeSpan = default;
          return false;
        }
        case 1:
          input = "00:" + input;
          break;
        case 2:
          break;
        default:
          timeSpan = default;
          return false;
      }
      return TimeSpan.TryParse(input, ci, out timeSpan);
    }

    /// <summary>
    /// These properties keep their values in EditVideoPpqJob.FakeOptions rather than in this
    /// object, and raise no change notification.
    /// </summary>
    public bool CutVideoAdIntervals {
      get => EditVideoPpqJob.FakeOptions.CutVideoIntervals;
      set => EditVideoPpqJob.FakeOptions.CutVideoIntervals = value;
    }
    public bool InvalidVideoAdIntervals {
      get => invalidVideoAdIntervals;
      set => SetAndNotify(ref invalidVideoAdIntervals, value);
    }

    public SpeechBoostMode SpeechBoostMode {
      get => EditVideoPpqJob.FakeOptions.SpeechBoostMode;
      set => EditVideoPpqJob.FakeOptions.SpeechBoostMode = value;
    }

    public bool CutError {
      get => EditVideoPpqJob.FakeOptions.CutError;
      set => EditVideoPpqJob.FakeOptions.CutError = value;
    }

    public bool BoostSpeechError {
      get => EditVideoPpqJob.FakeOptions.BoostSpeechError;
      set => EditVideoPpqJob.FakeOptions.BoostSpeechError = value;
    }

    public bool SubtitlesError {
      get => EditVideoPpqJob.FakeOptions.SubtitlesError;
      set => EditVideoPpqJob.FakeOptions.SubtitlesError = value;
    }

    public bool ChangeAudioError {
      get => EditVideoPpqJob.FakeOptions.ChangeAudioError;
      set => EditVideoPpqJob.FakeOptions.ChangeAudioError = value;
    }

    public ICommand ClearFakeMusicFilesCommand { get; }
    public ICommand NewFakeMusicFilesCommand { get; }

    public ICommand ClearFakeMaeFilesCommand { get; }
    public ICommand NewFakeMaeFilesCommand { get; }

    public ICommand ClearFakePlaylistsCommand { get; }
    public ICommand NewFakePlaylistsCommand { get; }

    public ICommand CleanupPlaylistsCommand { get; }
    public ICommand CleanupPlaylistEntriesCommand { get; }

    /// <summary>
    /// Returns at once and gives callers no task to wait on; the property setters in LoadData then
    /// raise their notifications from the worker thread.
    /// </summary>
    public void LoadDataAsync() {
      Task.Run(LoadData);
    }

    private TormeraComponents.TormeraSync.TormeraSync GetTormeraSync() {
      return TormeraComponents.TormeraSync.TormeraSync.Instance();
    }

    private void LoadData() {
      FakeMusicFiles = GetFakeMusicFiles().Count();
      FakeMaeFiles = GetFakeMaeFiles().Count();
      FakePlaylists = GetFakePlaylists().Count();

      var sync = GetTormeraSync();

      // Playlists that the server reports as deleted; they are removed from the set treated as
      // live.
      DeletedPlaylists = (sync.Playlists as SyncCollection<PlaylistDescription>).GetServerDeletedItems().ToList();
      var usedPlaylists = sync.Playlists.ItemsFromList("").Except(DeletedPlaylists).ToList();

      // Starts with the server-deleted entries, then adds every entry grouped under a key that
      // matches no live playlist's UUID. The HashSet keeps a single copy of entries that fall into
      // both groups.
      var unreachables = new HashSet<PlaylistEntry>((sync.PlaylistEntries as SyncCollection<PlaylistEntry>).GetServerDeletedItems());
      foreach (var pair in sync.PlaylistEntries.Items()) {
        if (!usedPlaylists.Any(p => p.GetUUID() == pair.Key)) {
          unreachables.UnionWith(pair.Value);
        }
      }

      UnreacheablePlaylistEntries = unreachables.ToList();
    }

    private MediaFile CreateFakeItem(MediaFile file) {
      var clone = file.Clone();
      // Inserts "fake_" and the counter before the extension, so Music\song.mp3 with counter 3
      // becomes Music\songfake_3.mp3.
      clone.Path = $"{System.IO.Path.GetDirectoryName(clone.Path)}\\{System.IO.Path.GetFileNameWithoutExtension(clone.Path)}fake_{fakeId++}{System.IO.Path.GetExtension(clone.Path)}";
      // This marker is the only thing GetFakeMusicFiles and GetFakeMaeFiles filter on.
      clone.ClipUid = "FAKE";
      return clone;
    }

    /// <summary>
    /// A lazy query that is evaluated each time it is enumerated, so the counts reflect the current
    /// data.
    /// </summary>
    private IEnumerable<MediaFile> GetFakeMusicFiles() {
      return MoManager.Instance.DataProvider.MediaFiles.Where(f => f.ClipUid == "FAKE" && f.IsMusic);
    }
    private IEnumerable<MediaFile> GetFakeMaeFiles() {
      return MoManager.Instance.DataProvider.MediaFiles.Where(f => f.ClipUid == "FAKE" && f.IsMae);
    }

    private IEnumerable<UserPlaylist> GetFakePlaylists() {
      // Counts only UserPlaylist items in the mini player's list whose names start with "#FAKE#".
      return MoManager.Instance.MiniPlayerVm.UserPlaylists.Select(p => p.Playlist).OfType<UserPlaylist>().Where(p => p.Name.StartsWith("#FAKE#"));
    }

  }

}
