/*
 * Builds the history strip shown for a media file and the two converters its item templates bind
 * to. Setting MediaFile rebuilds the list: an optional leading entry for the file's source (Type
 * -1), then each FileHistory record in time order. Each record is either a video-editor change or
 * an improver job, and that choice sets both its text and its icon. On resize, OnSizeChanged hides
 * entries from the front until the rest fit, and flags the first visible one so its template can
 * show a "more items" marker. The static constructor also hands the message formatter to
 * ExtendedFilterVm.
 */
using TormeraComponents;
using TormeraComponents.FileEditor.Video;
using CytaRo.Common;
using CytaRo.Converters;
using SolneTor;
using Capture;
using ManagedInterfaces;
using MediaManager.Model;
using MediaManager.ViewModel;
using MediaManager.Xml;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace CytaRo.MediaManager;

public partial class FileHistoryControl : UserControl {
	public static readonly DependencyProperty MediaFileProperty;

	static FileHistoryControl() {
		MediaFileProperty = DependencyProperty.Register(nameof(MediaFile), typeof(MediaFile), typeof(FileHistoryControl), new PropertyMetadata(null, (d, e) => (d as FileHistoryControl).OnMediaFileChanged()));
		// The type initializer runs before the first instance or static member use, so
		// ExtendedFilterVm gets this formatter before any control is created.
		ExtendedFilterVm.GetHistoryMessage = GetHistoryMessage;
	}

	public FileHistoryControl() {
		InitializeComponent();
	}

	public MediaFile MediaFile {
		get => (MediaFile)GetValue(MediaFileProperty);
		set => SetValue(MediaFileProperty, value);
	}

	/// <summary>
	/// The list is rebuilt on every assignment, including to null, which yields an empty list.
	/// </summary>
	private void OnMediaFileChanged() => ItemsControl.ItemsSource = GetHistoryItems(MediaFile);

	/// <summary>
	/// Returns an empty list for null. The source entry uses Type -1 and AddedTime, and is left out
	/// when the source type has no caption. History records follow, sorted by DateTime.
	/// </summary>
	public static List<HistoryItem> GetHistoryItems(MediaFile mediaFile) {
		var items = new List<HistoryItem>();

		if (mediaFile is not null) {
			var mainMessage = GetHistoryMessage(mediaFile);
			if (mainMessage is not null) {
				items.Add(new HistoryItem(mediaFile, -1, false, mainMessage, mediaFile.AddedTime));
			}

			foreach (var historyItem in mediaFile.HistoryCollection.OrderBy(h => h.DateTime)) {
				mainMessage = GetHistoryMessage(historyItem, out var h, out var historyForSfe);
				items.Add(new HistoryItem(mediaFile, h, historyForSfe, mainMessage, historyItem.DateTime));
			}
		}

		// RemainingCount is each entry's index. For a source entry plus two records it is 0, 1, 2,
		// or 0, 1 without the source entry.
		for (var c = 0; c < items.Count; c++) {
			items[c].RemainingCount = c;
		}

		return items;
	}

	public static string GetHistoryMessage(FileHistory historyItem) => GetHistoryMessage(historyItem, out _, out _);

	/// <summary>
	/// GetHistoryType reports whether the record belongs to the video editor. The same integer is
	/// then read as a ChangeTypes value when forSFE is true, and as an improver JobTypes value
	/// otherwise.
	/// </summary>
	private static string GetHistoryMessage(FileHistory historyItem, out int historyType, out bool forSFE) {
		historyType = historyItem.GetHistoryType(out forSFE, out _);
		return forSFE ? GetHistoryMessage((VideoEditorData.ChangeTypes)historyType, historyItem.Message) : GetHistoryMessage(ImproveFiles.FileHistoryHelper.GetParams((ImproveFiles.JobTypes)historyType, historyItem.Message));
	}

	private static string GetHistoryMessage(VideoEditorData.ChangeTypes changeType, string message) {
		// For cuts the message holds a duration in seconds, parsed with the invariant culture. An
		// unparsable message gives null as the format argument.
		string GetCutPart() {
			return double.TryParse(message, NumberStyles.Any, CultureInfo.InvariantCulture, out var toCutDurationSec) ? Converters.GetPlaylistDurationConverter.ToString(SafeDoubleToTimeSpan(toCutDurationSec), true) : null;
		}

		string GetExportPart() {
			// The "0%" format multiplies by 100, so a message of "0.5" shows as "50%".
			return double.TryParse(message, NumberStyles.Any, CultureInfo.InvariantCulture, out var exportPercents) ? exportPercents.ToString("0%") : null;
		}

		// TimeSpan.FromSeconds throws for NaN or values beyond TimeSpan's range, and such input
		// shows as zero instead.
		TimeSpan SafeDoubleToTimeSpan(double value) {
			try {
				return TimeSpan.FromSeconds(value);
			} catch (Exception) {
				return TimeSpan.Zero;
			}
		}

		return changeType switch {
			VideoEditorData.ChangeTypes.Cut => GUIUtils.GetFormatedStringResource("FileHistory_SFE_Cut_Short", GetCutPart()),
			VideoEditorData.ChangeTypes.Crop => GUIUtils.GetStringResource("FileHistory_SFE_Crop_Short"),
			VideoEditorData.ChangeTypes.CutAndCrop => GUIUtils.GetFormatedStringResource("FileHistory_SFE_CutAndCrop_Short", GetCutPart()),
			VideoEditorData.ChangeTypes.Encoded => GUIUtils.GetFormatedStringResource("FileHistory_SFE_ExportPart_Short", GetExportPart()),

			_ => null,
		};
	}

	/// <summary>
	/// Maps the file's origin to a caption resource key. Sources not listed, such as Converter, get
	/// no caption and therefore no leading entry.
	/// </summary>
	private static string GetHistoryMessage(MediaFile file) {
		string resourceKey = file.SourceType switch {
			SourceType.Search => nameof(CytaRo.Resources.StringResources.MusicTabControl_Header_Search),
			SourceType.MediaKit or SourceType.Wishes => nameof(CytaRo.Resources.StringResources.MusicTabControl_Header_Wishes),
			SourceType.Radio => nameof(CytaRo.Resources.StringResources.IDS_MAINWND_TAB_RADIO),
			SourceType.Audiochart => nameof(CytaRo.Resources.StringResources.PodcastsTab_WorldGroup_Caption),
			SourceType.RecordAudio or SourceType.ScreenRecord => nameof(CytaRo.Resources.StringResources.IDS_MAINWND_TAB_CAPTURE_AUDIO),
			SourceType.RecordScreenshot => nameof(CytaRo.Resources.StringResources.VideoOtherToolsForRecordingPopup_ScreenRecordingToolView_Header),
			SourceType.DvdRip => nameof(CytaRo.Resources.StringResources.DVDRIP_SIMPLEVIEW_TEXTBLOCKDVDRIPBIG),
			SourceType.ScreenCapture or SourceType.RecordVideoOnline => nameof(CytaRo.Resources.StringResources.IDS_MAINWND_TAB_CAPTURE_VIDEO),
			SourceType.OnlineTv => nameof(CytaRo.Resources.StringResources.IDS_MAINWND_TAB_TV),

			_ => null,
		};
		return resourceKey is null ? null : GUIUtils.GetStringResource(resourceKey);
	}

	/// <summary>
	/// Picks the short text from the concrete parameter type. Unknown parameter types, and a speech
	/// boost with an unrecognised mode, give an empty string rather than null.
	/// </summary>
	private static string GetHistoryMessage(ImproveFiles.IImproverParams improverParams) => improverParams switch {
		ImproveFiles.UpscaleVideo.ImproverParams p => GUIUtils.GetFormatedStringResource("FileHistory_Improver_UpscaleVideo_Short", p.Factor),
		ImproveFiles.MultiplyFps.ImproverParams p => GUIUtils.GetFormatedStringResource("FileHistory_Improver_AddFrames_Short", p.FpsMultiply),
		ImproveFiles.ColorImprover.ImproverParams => GUIUtils.GetStringResource("FileHistory_Improver_HDR_Short"),
		ImproveFiles.BoostSpeech.ImproverParams p => (p.BoostMode switch {
			SpeechBoostMode.Low => 10,
			SpeechBoostMode.Medium => 25,
			SpeechBoostMode.High => 50,
			_ => 0,
		}) is int v && v > 0 ? GUIUtils.GetFormatedStringResource("FileHistory_Improver_SpeechBoost_Short", v) : string.Empty,
		ImproveFiles.Convert.ImproverParams p => GUIUtils.GetFormatedStringResource("FileHistory_Improver_Convert_Short", EncodingProfilesDataModel.Instance[p.ProfileName]?.EncodingProfileSettings.EncodingProfileContainerFormat ?? p.ProfileName),
		ImproveFiles.Normalize.ImproverParams p => GUIUtils.GetFormatedStringResource("FileHistory_Improver_Normalize_Short", p.NormalizeDbLevel),
		ImproveFiles.SampleRate.ImproverParams p => GUIUtils.GetFormatedStringResource("FileHistory_Improver_EnhanceAudio_Short", (p.OutputResolution / 1000d).ToString("0.##")),
		ImproveFiles.StemSplitter.ImproverParamsOneStem p => ImprovementsHelperGUI.GetStemTypeName(p.StemType),
		ImproveFiles.AudioEffects.ImproverParams => GUIUtils.GetStringResource("FileHistory_Improver_AudioEffects_Short"),

		_ => ""
	};

	/// <summary>
	/// One row of the strip. Type is -1 for the source entry, otherwise a ChangeTypes or JobTypes
	/// value depending on ForSFE. The two settable properties notify so bindings update after
	/// layout passes.
	/// </summary>
	public class HistoryItem : BindableObject {
		private int remainingCount;
		private bool isMoreItemsVisible;

		public HistoryItem(MediaFile mediaFile, int type, bool forSFE, string message, DateTime dateTime) {
			MediaFile = mediaFile;
			Type = type;
			ForSFE = forSFE;
			Message = message;
			DateTime = dateTime;
		}

		public MediaFile MediaFile { get; }
		public int Type { get; }
		public bool ForSFE { get; }
		public string Message { get; }
		public DateTime DateTime { get; }

		public int RemainingCount {
			get => remainingCount;
			set => SetAndNotify(ref remainingCount, value, nameof(RemainingCount));
		}

		public bool IsMoreItemsVisible {
			get => isMoreItemsVisible;
			set => SetAndNotify(ref isMoreItemsVisible, value, nameof(IsMoreItemsVisible));
		}
	}

	private void OnSizeChanged(object sender, SizeChangedEventArgs e) {
		// Projecting an empty tuple list only creates a typed list of the anonymous row shape, so
		// rows can be added inside the loop.
		var list = new List<Tuple<HistoryItem, FrameworkElement, double>>().Select(t => new { HistoryItem = t.Item1, Container = t.Item2, Width = t.Item3 }).ToList();
		// Items without a generated container are skipped and take no part in the width
		// calculation.
		foreach (HistoryItem item in ItemsControl.Items.OfType<HistoryItem>()) {
			var element = ItemsControl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
			if (element is not null) {
				var moreItemsElement = GUIUtils.FindVisualChildren<WPFInfoLabel>(element).FirstOrDefault(b => b.Name == "MoreItemsBorder");
				list.Add(new { HistoryItem = item, Container = element, Width = element.ActualWidth - moreItemsElement?.DesiredSize.Width ?? 0 });
			}
		}

		if (list.Count == 0) {
			return;
		}

		var fullWidth = ActualWidth;
		const double extraWidth = 60;
		var allItemsWidth = list.Sum(h => h.Width);
		// When everything fits, every container is shown again and every marker cleared, undoing a
		// previous narrower layout.
		if (allItemsWidth <= fullWidth) {
			list.ForEach(h => {
				h.Container.Visibility = Visibility.Visible;
				h.HistoryItem.IsMoreItemsVisible = false;
			});
			return;
		}

		// Entries are hidden from the front until the hidden width exceeds the overflow plus 60.
		// Example: width 300 and four 100-wide entries give an overflow of 100, so the threshold
		// is 160. The first two are hidden (running width 0, then 100), the third becomes visible
		// at 200 and gets the marker, and the fourth stays visible.
		var currentWidth = 0d;
		var visibility = Visibility.Hidden;
		var last = list.Last();
		foreach (var item in list) {
			if (visibility == Visibility.Hidden) {
				// The last entry is always made visible even if the threshold is never reached, so
				// the newest item remains on screen.
				if (currentWidth > allItemsWidth - fullWidth + extraWidth || ReferenceEquals(item, last)) {
					visibility = Visibility.Visible;
					item.HistoryItem.IsMoreItemsVisible = true;
				} else {
					item.HistoryItem.IsMoreItemsVisible = false;
					currentWidth += item.Width;
				}
			} else {
				item.HistoryItem.IsMoreItemsVisible = false;
			}

			item.Container.Visibility = visibility;
		}

		// Keeps room for the newest entry, plus the marker allowance when other entries exist. In
		// the example above this is 100 + 60 = 160.
		MinWidth = last.Width + (list.Count > 1 ? extraWidth : 0);
	}
}

public class FileHistoryIconConverter : OneWayConverter<FileHistoryControl.HistoryItem> {
	/// <summary>
	/// Source entries take their icon from the search plugin, a fixed resource or the capture
	/// site's favicon. Editor changes use a fixed resource per change type, and improver jobs use
	/// the job icon. Cases with no match give null.
	/// </summary>
	protected override object Convert(FileHistoryControl.HistoryItem historyItem, object parameter) {
		if (historyItem is null) {
			return null;
		}

		var h = historyItem.Type;
		if (h == -1) {
			switch (historyItem.MediaFile.SourceType) {
				case SourceType.Search:
				case SourceType.MediaKit:
					// The plugin name comes from the stored search result XML, and a null
					// deserialisation result passes a null name on.
					return Converters.GetPluginImageConverter.GetPluginImage(XmlSerializerHelper.DeserializeFromText<XmlSearchResult>(historyItem.MediaFile.MusicSearch.ResultXml, false)?.PluginName);

				case SourceType.Converter:
					return GUIUtils.GetResource("ic_pathGeometry_improver_convert");

				case SourceType.Radio:
				case SourceType.Wishes:
					return GUIUtils.GetResource("ic_pathGeometry_placeholder_radioStation");

				case SourceType.DvdRip:
					return GUIUtils.GetResource("ic_pathGeometry_tab_dvdrip");

				case SourceType.RecordAudio or SourceType.ScreenRecord:
					return GetIconFromCapture(TabCaptureMoFileWatcher.Instance.CaptureDataModel?.AudioDataModel as CommonAudioVideoDataModel, historyItem.MediaFile);

				case SourceType.ScreenCapture or SourceType.RecordVideoOnline:
					return GetIconFromCapture(TabCaptureMoFileWatcher.Instance.CaptureDataModel?.VideoDataModel as CommonAudioVideoDataModel, historyItem.MediaFile);
			}
		} else if (historyItem.ForSFE) {
			var icon = (VideoEditorData.ChangeTypes)h switch {
				VideoEditorData.ChangeTypes.Cut
				or VideoEditorData.ChangeTypes.CutAndCrop => "ic_pathGeometry_audiocutter",
				VideoEditorData.ChangeTypes.Crop => "ic_pathGeometry_edit_crop",
				VideoEditorData.ChangeTypes.Encoded => "ic_pathGeometry_download",
				_ => null,
			};
			if (icon is not null) {
				return GUIUtils.GetResource(icon);
			}
		} else {
			return ImprovementsHelperGUI.GetJobIcon((ImproveFiles.JobTypes)h);
		}
		return null;
	}

	/// <summary>
	/// Returns null when no capture model is loaded or no capture site matches the file's source
	/// name.
	/// </summary>
	private static object GetIconFromCapture(CommonAudioVideoDataModel captureDataModel, MediaFile mediaFile) {
		if (captureDataModel is null) {
			return null;
		}

		var sourceName = mediaFile.SourceName;
		// Only the text before the first dot is compared, so a source name of "example.com" is
		// matched against site name "example", ignoring case.
		if (sourceName?.Contains('.') ?? false) {
			sourceName = sourceName[..sourceName.IndexOf('.')];
		}

		var sessionInfo = captureDataModel.GetCaptureSites().FirstOrDefault(s => string.Equals(s.SiteName, sourceName, StringComparison.OrdinalIgnoreCase));
		if (sessionInfo is null) {
			return null;
		}

		// NaN width and height leave the favicon sized by layout instead of a fixed size.
		return new FaviconControl {
			WebsiteUrl = sessionInfo.SiteUrlForFavIcon,
			Width = double.NaN,
			Height = double.NaN
		};
	}
}

public class FileHistoryIconIsSourceIconConverter : OneWayConverter<FileHistoryControl.HistoryItem> {
	/// <summary>The shared instances that the view takes by x:Static; for a Visibility target the
	/// answer shows the element (the inverse instance: hides it).</summary>
	public static FileHistoryIconIsSourceIconConverter GetInstance { get; } = new FileHistoryIconIsSourceIconConverter();

	public static FileHistoryIconIsSourceIconConverter GetInverseInstance { get; } = new FileHistoryIconIsSourceIconConverter { inverse = true };

	private bool inverse;

	public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
		var result = base.Convert(value, targetType, parameter, culture);
		// With a Visibility target, true shows the element on the normal instance and collapses it
		// on the inverse one. Other target types get the raw bool.
		if (result is bool isSourceIcon && targetType == typeof(Visibility)) {
			return isSourceIcon != inverse ? Visibility.Visible : Visibility.Collapsed;
		}
		return result;
	}

	/// <summary>
	/// True only for source entries whose icon comes from a search plugin or a capture site's
	/// favicon, the same cases that GetIconFromCapture and the plugin lookup serve above. Every
	/// other entry, including null, gives false.
	/// </summary>
	protected override object Convert(FileHistoryControl.HistoryItem historyItem, object parameter) {
		if (historyItem is null) {
			return false;
		}

		var h = historyItem.Type;
		if (h == -1) {
			switch (historyItem.MediaFile.SourceType) {
				case SourceType.Search:
				case SourceType.MediaKit:
					XmlSerializerHelper.DeserializeFromText<XmlSearchResult>(historyItem.MediaFile.MusicSearch.ResultXml, false);
					return true;

				case SourceType.Converter:
					return false;

				case SourceType.Radio:
				case SourceType.Wishes:
					return false;

				case SourceType.DvdRip:
					return false;

				case SourceType.RecordAudio or SourceType.ScreenRecord:
					return true;

				case SourceType.ScreenCapture or SourceType.RecordVideoOnline:
					return true;
			}
		}
		return false;
	}
}
