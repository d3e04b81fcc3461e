/*
 * Builds a mute, solo and volume model over a collection of improved items and plays their local
 * audio files through one StemMixer owned by the collection. AudioTrackCollection mirrors the
 * source item list, creating one AudioTrackItem per item and keeping that list in step with the
 * source's change events. Each track item loads its file into the mixer whenever the item's local
 * path points to an existing file. Its mute, solo and volume settings end up as one effective
 * volume on that mixer track. MemorySampleProvider holds a whole decoded stream in memory, and
 * ReadAllSamples must run before Read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ImproveFiles;
using ImproveFiles.Preview;
using ManagedInterfaces;
using NAudio.Wave;
using BelsaTra.Utils;

namespace CytaRo.ParamsEditors.StemSplitter
{
    /// <summary>
    /// Interaction logic for AudioTracksView.xaml
    /// </summary>
    public partial class AudioTracksView : UserControl
    {
        public AudioTracksView()
        {
            InitializeComponent();
        }

        #region dependency properties registration
        public AudioTrackCollection AudioTracks
        {
            get { return (AudioTrackCollection)GetValue(AudioTracksProperty); }
            set { SetValue(AudioTracksProperty, value); }
        }

        public static readonly DependencyProperty AudioTracksProperty =
            DependencyProperty.Register(nameof(AudioTracks), typeof(AudioTrackCollection), typeof(AudioTracksView));
        #endregion
    }

    public class AudioTrackItem : BindableObject
    {
        /// <summary>
        /// Owning collection; it supplies the siblings, the shared mixer and the original item.
        /// </summary>
        private readonly AudioTrackCollection parent;

        public AudioTrackItem(AudioTrackCollection parent, ImprovedItemBase improvedItem)
        {
            this.parent = parent;
            ImprovedItem = improvedItem;

            // The original item's track starts muted and every other track starts audible.
            isMuted = IsOriginal;

            // Each new local path adds another track to the mixer, until the item leaves the
            // collection; earlier tracks are not removed here.
            PropertyChangedHelper.IfPropertyChanged(improvedItem, OnLocalPathChanged, nameof(ImprovedItem.LocalPath));

            // Loads the current path at once, because the subscription above only covers later
            // changes.
            OnLocalPathChanged();
        }

        public ImprovedItemBase ImprovedItem { get; }

        private IEnumerable<AudioTrackItem> Siblings => parent.Except(new[] { this });

        /// <summary>
        /// True only for the item that is the source collection's Original.
        /// </summary>
        public bool IsOriginal => ImprovedItem == parent.ImprovedItems.Original;

        private bool isMuted;
        public bool IsMuted
        {
            get => isMuted;
            set
            {
                // Muting a track ends its solo. IsPlaybackMuted is announced as well because it
                // depends on isMuted.
                if (SetAndNotify(ref isMuted, value, nameof(IsMuted), nameof(IsPlaybackMuted)) && value)
                {
                    IsSolo = false;
                }
            }
        }

        private bool isSolo;
        public bool IsSolo
        {
            get => isSolo;
            set
            {
                // Soloing a track clears its mute, so the two flags are never both set by these
                // setters.
                if (SetAndNotify(ref isSolo, value, nameof(IsSolo), nameof(IsPlaybackMuted)))
                {
                    if (value)
                    {
                        IsMuted = false;
                    }

                    // Whether a sibling is silenced depends on whether any track solos, so every
                    // sibling announces its own IsPlaybackMuted.
                    foreach (var s in Siblings.ToList())
                    {
                        s.Notify(nameof(IsPlaybackMuted));
                    }
                }
            }
        }

        /// <summary>
        /// Silenced when muted, or when another track solos and this one does not. For tracks A
        /// (solo), B and C, B and C are silenced and A plays.
        /// </summary>
        public bool IsPlaybackMuted => IsMuted || (!IsSolo && Siblings.Any(s => s.isSolo));

        private double volume = 1;
        public double Volume
        {
            get => volume;
            set
            {
                if (SetAndNotify(ref volume, value))
                {
                    UpdatePlaybackVolume();
                }
            }
        }

        /// <summary>
        /// Latest track loaded for this item. It stays null until a load succeeds and is reset to
        /// null when a load throws.
        /// </summary>
        private StemMixer.ITrackControl trackControl;

        private bool isRemoved;

        /// <summary>
        /// Called when the item leaves the collection: its solo ends, a stem's track leaves the mixer
        /// (the original's stays), and later local paths add none.
        /// </summary>
        public void RemoveFromMixer()
        {
            // Ending the solo first lets siblings that it silenced become audible again.
            IsSolo = false;
            isRemoved = true;
            if (trackControl != null) parent.Mixer.RemoveTrack(trackControl);
        }

        private async void OnLocalPathChanged()
        {
            try
            {
                var path = ImprovedItem.LocalPath;
                if (!isRemoved && File.Exists(path))
                {
                    // The original's file goes through AddOriginalTrack and every other file
                    // through AddTrack. A null result keeps the previous track control.
                    var track = await (IsOriginal ? parent.Mixer.AddOriginalTrack(path) : parent.Mixer.AddTrack(path));
                    if (track != null)
                    {
                        trackControl = track;
                        // A fresh track gets this item's current mute, solo and volume state right
                        // away.
                        UpdatePlaybackVolume();
                        // An item removed while its track was loading gives the track back at once.
                        if (isRemoved) RemoveFromMixer();
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure, volume updates no longer reach any track for this item.
                ImproverBase.Logger.ErrorExt(ex);
                trackControl = null;
            }
        }

        private void UpdatePlaybackVolume()
        {
            if (trackControl != null)
            {
                // A playback-muted track gets 0. Otherwise Volume is passed through, so 0.5
                // becomes 0.5f.
                trackControl.Volume = (float)(IsPlaybackMuted ? 0 : volume);
            }
        }

        protected override void AfterPropertyChanged(string propertyName)
        {
            if (propertyName == nameof(IsPlaybackMuted))
            {
                UpdatePlaybackVolume();
            }
        }
    }

    public class AudioTrackCollection : ObservableList<AudioTrackItem>
    {
        public StemMixer Mixer { get; } = new StemMixer(44100, 2);

        public AudioTrackCollection(ImprovedItemCollection improvedItems)
        {
            ImprovedItems = improvedItems;
            // Seeds the list with one track item per source item. Later changes arrive through the
            // All list's events.
            this.SetAll(improvedItems.Select(i => new AudioTrackItem(this, i)));
            improvedItems.All.CollectionChanged += OnSourceCollectionChanged;
        }

        public ImprovedItemCollection ImprovedItems { get; }

        private void OnSourceCollectionChanged(object s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The sender must be a list of items, so that positions and membership can be looked
            // up in it.
            if (s is not IList<ImprovedItemBase> collection) return;

            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        foreach (ImprovedItemBase item in e.NewItems)
                        {
                            // New tracks take the item's position in the source list. An item that
                            // is not found is appended: with 3 tracks, it goes in at index 3.
                            var index = collection.IndexOf(item);
                            if (index < 0)
                            {
                                index = Count;
                            }
                            Insert(index, new AudioTrackItem(this, item));
                        }
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                    {
                        // Tracks leave the mixer before they leave the list, and both steps match
                        // on the removed items.
                        this.Where(t => e.OldItems.Contains(t.ImprovedItem)).ToList().ForEach(t => t.RemoveFromMixer());
                        RemoveWhere(t => e.OldItems.Contains(t.ImprovedItem));
                    }
                    break;
                default:
                    // Replace, Move and Reset rebuild the track list from the source list: an item
                    // still there keeps its track item and mixer track, the others leave the mixer.
                    var oldTracks = this.ToList();
                    oldTracks.Where(t => !collection.Contains(t.ImprovedItem)).ToList().ForEach(t => t.RemoveFromMixer());
                    // The rebuilt list follows the source order, reusing an existing track item
                    // wherever its item is still present.
                    this.SetAll(collection.Select(i => oldTracks.FirstOrDefault(t => t.ImprovedItem == i) ?? new AudioTrackItem(this, i)));
                    break;
            }
        }
    }

    public class MemorySampleProvider : ISampleProvider
    {
        private readonly ISampleProvider source;

        private readonly int samplesPerSecond;

        private float[] samples;

        private int position;

        public MemorySampleProvider(ISampleProvider source)
        {
            this.source = source;
            // Number of interleaved samples per second. For 44100 Hz stereo this is 88200.
            this.samplesPerSecond = source.WaveFormat.SampleRate * source.WaveFormat.Channels;
        }

        public WaveFormat WaveFormat => source.WaveFormat;

        public TimeSpan TotalTime => TimeSpan.FromSeconds((double)samples.Length / samplesPerSecond);

        public TimeSpan CurrentTime
        {
            get => TimeSpan.FromSeconds((double)position / samplesPerSecond);
            set
            {
                // Seeks whole frames and then scales by the channel count, so the position stays
                // on a frame boundary. For 1.5 s at 44100 Hz stereo: 66150 frames, giving 132300
                // samples, clamped to the loaded length.
                position = Math.Clamp((int)(value.TotalSeconds * source.WaveFormat.SampleRate) * source.WaveFormat.Channels, 0, samples.Length);
            }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            CheckSamples();

            // Copies what is left, up to count. At the end this returns 0, which NAudio treats as
            // the end of the stream.
            var availableCount = Math.Min(count, samples.Length - position);
            Array.Copy(samples, position, buffer, offset, availableCount);
            position += availableCount;

            return availableCount;
        }

        [MemberNotNull(nameof(samples))]
        public void ReadAllSamples()
        {
            var format = WaveFormat;
            // Reads in chunks of one second of interleaved samples.
            var bufferCount = format.SampleRate * format.Channels;
            var buffer = new float[bufferCount];

            var total = 0;
            while (true)
            {
                var count = source.Read(buffer, total, bufferCount);
                // Any read shorter than a full chunk ends loading, and the buffer is trimmed to
                // the samples actually read.
                if (count < bufferCount)
                {
                    Array.Resize(ref buffer, total + count);
                    break;
                }
                total += count;
                // Doubles capacity when the next chunk would not fit. With chunk size c: after the
                // first chunk, total = c and the buffer grows to 2c; after the second, it grows to
                // 4c.
                if (total + bufferCount > buffer.Length)
                {
                    Array.Resize(ref buffer, 2 * buffer.Length);
                }
            }

            samples = buffer;
        }

        [MemberNotNull(nameof(samples))]
        private void CheckSamples()
        {
            // Read and the time properties all need the loaded sample array.
            if (samples == null) throw new NullReferenceException("Samples not loaded. Call " + nameof(ReadAllSamples) + "() before reading samples.");
        }
    }
}
