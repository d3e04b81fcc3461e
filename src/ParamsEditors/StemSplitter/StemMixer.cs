/*
 * Plays an original track mixed with its stems through one output device, with play, pause, seek,
 * volume and mute controls. Each track is held in memory and converted to 44100 Hz, and mono
 * tracks are made stereo, before it joins a mixing provider. Added stems are scaled together so
 * that their combined RMS matches the original's. Every seek rebuilds the output device and the
 * mixer inputs, so all tracks restart at one position. While playing, a 20 ms timer calls
 * NotifyAll.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ManagedInterfaces;
using MediaManager;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using System.Windows.Input;
using Timer = System.Timers.Timer;

namespace CytaRo.ParamsEditors.StemSplitter;

public class StemMixer : BindableObject, ImproveFiles.Preview.IPlayerController, IDisposable
{
	private static readonly RSLogger.IRSLogger logger = RSLogger.RSLogManager.GetLogger(typeof(StemMixer));

	/// <summary>
	/// Lets callers change a track's volume without access to the rest of the track.
	/// </summary>
	public interface ITrackControl
	{
		float Volume { get; set; }
	}

	/// <summary>
	/// Wraps one audio file as a sample provider. The file is held in memory and converted to the
	/// mixer's format, then passed through a volume stage whose level combines the normalization
	/// gain and the user volume.
	/// </summary>
	private class TrackItem : ISampleProvider, ITrackControl
	{
		private readonly MemorySampleProvider source;
		private readonly VolumeSampleProvider volumeSampleProvider;
		private float normalizeGain = 1f;
		private float volume = 1f;

		public string Path { get; }

		public TimeSpan CurrentTime
		{
			get => source.CurrentTime;
			set => source.CurrentTime = value;
		}

		public TimeSpan TotalTime => source.TotalTime;

		public float NormalizeGain
		{
			get => normalizeGain;
			set
			{
				// Clamping at 1 means normalization can only lower a stem, never boost it: a
				// factor of 1.8 plays as 1.
				value = Math.Clamp(value, 0f, 1f);
				normalizeGain = value;
				UpdateVolume();
			}
		}

		public float Volume
		{
			get => volume;
			set
			{
				value = Math.Clamp(value, 0f, 1f);
				volume = value;
				UpdateVolume();
			}
		}

		private void UpdateVolume()
		{
			// The applied level is the product of the two, so a gain of 0.5 and a volume of 0.8
			// give 0.4.
			if (volumeSampleProvider != null) volumeSampleProvider.Volume = normalizeGain * volume;
		}

		/// <summary>
		/// This reports the converted format, not the file's, so a mono 48000 Hz file appears as
		/// stereo 44100 Hz.
		/// </summary>
		public WaveFormat WaveFormat => volumeSampleProvider.WaveFormat;

		public int Read(float[] buffer, int offset, int count)
		{
			return volumeSampleProvider.Read(buffer, offset, count);
		}

		public TrackItem(string path)
		{
			Path = path;
			source = new MemorySampleProvider(new AudioFileReader(path));
			logger.Info("TrackInfo for file '" + path + "':\n" + GetWaveInfo(source.WaveFormat));

			var provider = (ISampleProvider)source;
			// Resampling happens before the mono-to-stereo step. Channel counts above two pass
			// through unchanged.
			if (provider.WaveFormat.SampleRate != 44100) provider = new WdlResamplingSampleProvider(provider, 44100);
			if (provider.WaveFormat.Channels == 1) provider = new MonoToStereoSampleProvider(provider);
			volumeSampleProvider = new VolumeSampleProvider(provider);
		}

		public Task LoadSamples()
		{
			// Reading runs on the thread pool, so loading a long file does not block the caller.
			return Task.Run(() => source.ReadAllSamples());
		}
	}

	/// <summary>
	/// Reassigned by RebuildMixer on every seek.
	/// </summary>
	WaveOutEvent outputDevice;

	private readonly MixingSampleProvider mixer;
	private readonly List<TrackItem> tracks = new();

	private TrackItem originalTrack;
	/// <summary>
	/// RMS of the original file, which is the target level for the combined stems. A value of 0
	/// turns normalization off.
	/// </summary>
	private float originalRms;
	private readonly Timer updateTimer = new(20);
	private bool isPlaying;
	private bool isDisposed;
	/// <summary>
	/// Holds the volume from before muting while muted, and is null otherwise. IsMuted is derived
	/// from it.
	/// </summary>
	private double? volume;

	public StemMixer(int sampleRate = 44100, int channels = 2)
	{
		// Each TrackItem outputs 44100 Hz, so mixer inputs match this format when the default
		// arguments are used.
		mixer = new MixingSampleProvider(WaveFormat.CreateIeeeFloatWaveFormat(sampleRate, channels));
		outputDevice = new WaveOutEvent();
		outputDevice.Init(mixer);
		// Inputs that end are reported here. The end of the original track triggers a loop back to
		// the start.
		mixer.MixerInputEnded += OnMixerInputEnded;

		// System.Timers.Timer raises Elapsed on a thread-pool thread.
		updateTimer.Elapsed += (_, _) => { NotifyAll(); };

		PlayCommand = new RelayCommand(Play);
		PauseCommand = new RelayCommand(Pause);
	}

	/// <summary>
	/// The original comes first. It is null until AddOriginalTrack has finished.
	/// </summary>
	private IEnumerable<TrackItem> AllTracks => [originalTrack, .. tracks];

	public double Duration => originalTrack?.TotalTime.TotalSeconds ?? 0;

	public double Progress
	{
		get
		{
			if (Duration <= 0) return 0;
			// Progress is a fraction of the original's length. At 30 s of a 120 s track it is
			// 0.25, and setting it to 0.5 seeks to 60 s.
			return originalTrack.CurrentTime.TotalSeconds / Duration;
		}
		set
		{
			var position = TimeSpan.FromSeconds(value * Duration);
			Seek(position);
		}
	}

	public double Volume
	{
		get => volume ?? outputDevice.Volume;
		set
		{
			value = Math.Clamp(value, 0, 1);

			// While muted, a new volume is stored for unmuting instead of reaching the device.
			if (IsMuted)
				volume = value;
			else outputDevice.Volume = (float)value;
		}
	}

	public bool IsMuted
	{
		get => volume.HasValue;
		set
		{
			// A repeated mute is ignored, so the stored volume is never overwritten with 0.
			if (IsMuted == value) return;

			if (value)
			{
				volume = outputDevice.Volume;
				outputDevice.Volume = 0f;
			}
			else
			{
				// Unmuting restores the stored volume, or full volume if none was stored.
				outputDevice.Volume = (float)(volume ?? 1);
				volume = null;
			}
		}
	}

	public bool IsPaused => !isPlaying;

	public ICommand PlayCommand { get; }
	public ICommand PauseCommand { get; }

	public void Play()
	{
		if (isPlaying || isDisposed) return;
		outputDevice.Play();
		isPlaying = true;
		updateTimer.Start();
		Notify(nameof(IsPaused));
	}

	public void Pause()
	{
		if (!isPlaying || isDisposed) return;
		outputDevice.Pause();
		isPlaying = false;
		updateTimer.Stop();
		Notify(nameof(IsPaused));
	}

	public async Task<ITrackControl> AddOriginalTrack(string path)
	{
		// Reloading the current original returns null. The RMS is measured on a separate reader of
		// the same file. Replacing the original drops every stem, and the seek then puts only the
		// new original into the mixer.
		if (originalTrack?.Path == path) return null;

		var newTrack = new TrackItem(path);
		await newTrack.LoadSamples();
		using var tmp = new AudioFileReader(path);
		originalRms = await CalculateRms(tmp);
		logger.Info($"Original track RMS: {originalRms:F4}");
		originalTrack = newTrack;

		tracks.Clear();
		Seek(TimeSpan.Zero);
		return originalTrack;
	}

	public async Task<ITrackControl> AddTrack(string path)
	{
		// Stems need an original first, and each path can be added only once. Either failure
		// returns null.
		if (originalTrack == null || tracks.Any(t => t.Path == path)) return null;

		var track = new TrackItem(path);
		await track.LoadSamples();

		tracks.Add(track);
		// Normalize re-reads every stem's file, so each addition rescales all stems together.
		await Normalize();
		// The new stem starts at the original's current position, so it plays in sync.
		track.CurrentTime = originalTrack.CurrentTime;
		mixer.AddMixerInput(track);
		return track;
	}

	/// <summary>
	/// Takes a stem out of the mix; the original stays, as the stems are synced to it.
	/// </summary>
	public void RemoveTrack(ITrackControl track)
	{
		// Only listed stems are removed, so passing the original or an unknown control does
		// nothing.
		if (track is TrackItem item && tracks.Remove(item)) mixer.RemoveMixerInput(item);
	}

	public void Seek(TimeSpan position)
	{
		// The device and the mixer inputs are rebuilt first, then every track moves to the
		// position. Playback resumes on the new device only if it was already playing.
		RebuildMixer();
		AllTracks.ToList().ForEach(t => { t.CurrentTime = position; });
		if (isPlaying) outputDevice.Play();
		logger.Info($"Seeked to {position.TotalSeconds:F2}s");
	}

	private async Task Normalize()
	{
		// With no stems, or with a silent original, the current gains stay as they are.
		if (tracks.Count == 0 || originalRms == 0f) return;
		var sw = Stopwatch.StartNew();

		var readers = tracks.Select(t => new AudioFileReader(t.Path)).ToList();
		float combinedRms;
		try
		{
			combinedRms = await CalculateCombinedRms(readers);
		}
		finally
		{
			readers.ForEach(r => r.Dispose());
		}
		// Example: an original RMS of 0.1 and a combined stem RMS of 0.2 give 0.5, which halves
		// every stem. A silent stem mix keeps a factor of 1.
		var normalizeFactor = combinedRms > 0f ? originalRms / combinedRms : 1f;
		
		tracks.ForEach(t => { t.NormalizeGain = normalizeFactor; });

		logger.Info($"Normalized stems. Combined RMS: {combinedRms:F4}, Gain: {normalizeFactor:F2}, in {sw.ElapsedMilliseconds} ms");
	}

	private async void OnMixerInputEnded(object sender, SampleProviderEventArgs e)
	{
		// Only the end of the original restarts playback. After a 100 ms pause it seeks to zero,
		// and that rebuild also re-adds stems that have ended.
		if (ReferenceEquals(e.SampleProvider, originalTrack))
		{
			await Task.Delay(100);
			Seek(TimeSpan.Zero);
		}
	}

	private void RebuildMixer()
	{
		// The device volume is carried over, so the volume and mute state survive a rebuild.
		var deviceVolume = outputDevice.Volume;
		outputDevice.Dispose();
		outputDevice = new WaveOutEvent();
		outputDevice.Init(mixer);
		outputDevice.Volume = deviceVolume;

		// Clearing the inputs first keeps a track from being added twice when it is still an
		// input.
		mixer.RemoveAllMixerInputs();
		AllTracks.ToList().ForEach(mixer.AddMixerInput);
	}
	
	private static async Task<float> CalculateRms(ISampleProvider sampleProvider, int maxSamples = int.MaxValue)
	{
		var buffer = new float[1024];
		double sum = 0;
		long total = 0;
		await Task.Run(() =>
		{
			int read;
			// The limit is tested once per 1024-sample block, so the count can pass maxSamples by
			// up to one block.
			while ((read = sampleProvider.Read(buffer, 0, buffer.Length)) > 0 && total < maxSamples)
			{
				for (var i = 0; i < read; i++)
					sum += buffer[i] * buffer[i];

				total += read;
			}
		});

		// This is the root of the mean square over every sample of every channel: samples of 0.5
		// and -0.5 give 0.5, and no samples give 0.
		var rms = total > 0 ? (float)Math.Sqrt(sum / total) : 0f;
		return rms;
	}

	private static Task<float> CalculateCombinedRms(IEnumerable<ISampleProvider> providers)
	{
		// Mono stems are made stereo so they can be mixed with stereo ones. The mix is read
		// through to its end once.
		var mixedStem = new MixingSampleProvider(providers.Select(p => p.WaveFormat.Channels == 1 ? new MonoToStereoSampleProvider(p) : p));
		return CalculateRms(mixedStem);
	}

	public void Dispose()
	{
		// Repeated calls do nothing. After disposal, Play and Pause return at once.
		if (isDisposed) return;

		isDisposed = true;
		outputDevice.Dispose();
		updateTimer.Dispose();
	}

	private static string GetWaveInfo(WaveFormat format) => $"SampleRate: {format.SampleRate}, Channels: {format.Channels}, BitsPerSample: {format.BitsPerSample}";
}
