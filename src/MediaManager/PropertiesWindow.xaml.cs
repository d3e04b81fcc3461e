/*
 * Code-behind for a properties dialog that edits one item's metadata through the
 * PropertiesEditorVm held in DataContext. Setting ItemDisplayData initializes the view model, sets
 * CurrentMediaType and loads cover thumbnails. Each later change of CurrentMediaType swaps the tag
 * editor, updates the left-button caption, writes the type back to the editable data and points
 * the media type list at the audio or video view. Other handlers load, save, paste and clear the
 * cover path and deal with lyrics, subtitles and links. Several paths dereference Vm without a
 * null check, so DataContext must already be a PropertiesEditorVm when ItemDisplayData is set.
 */
using TormeraComponents;
using CytaRo.ItemDisplay;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.ViewModel;
using Microsoft.Win32;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Navigation;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Interaction logic for PropertiesWindow.xaml
	/// </summary>
	public partial class PropertiesWindow : WPFDialog
	{
		/// <summary>
		/// Wraps a media type so list entries can be grouped by IsMusic, since a
		/// PropertyGroupDescription groups by a property name.
		/// </summary>
		public class MediaTypeWrapper
		{
			public MediaTypeWrapper(global::MediaManager.Model.MediaTypes mediaType)
			{
				MediaType = mediaType;
			}
			public global::MediaManager.Model.MediaTypes MediaType { get; }

			public bool IsMusic => global::MediaManager.Model.MediaTypesExtension.IsMusic(MediaType);
		}
		/// <summary>
		/// These views are built once in the static constructor and shared by every window
		/// instance.
		/// </summary>
		private static readonly ListCollectionView audioMediaTypesView;
		private static readonly ListCollectionView videoMediaTypesView;
		/// <summary>
		/// A change of value runs OnCurrentMediaTypeChanged. Because the default is Invalid, the
		/// first assignment of any other type fires the callback.
		/// </summary>
		public static readonly DependencyProperty CurrentMediaTypeProperty;
		public static readonly DependencyProperty HasMultiCoversProperty;
		
		static PropertiesWindow()
		{
			CurrentMediaTypeProperty = DependencyProperty.Register(nameof(CurrentMediaType), typeof(global::MediaManager.Model.MediaTypes), typeof(PropertiesWindow),
				new PropertyMetadata(global::MediaManager.Model.MediaTypes.Invalid, (d, e) => (d as PropertiesWindow).OnCurrentMediaTypeChanged()));
			HasMultiCoversProperty = DependencyProperty.Register(nameof(HasMultiCovers), typeof(bool), typeof(PropertiesWindow));

			var audioandVideoTypes = global::MediaManager.Model.MediaTypesExtension.AllValidTypes.ToList();
			// In the freeware build, types not allowed there are removed before the views are
			// built, so neither list offers them.
			if (TormeraInfo.Instance.IsTormeraFreeware)
			{
				audioandVideoTypes.RemoveAll(t => !t.IsAllowedInTormeraFreeware());

			}
			// Both views wrap this one list and filter it rather than copy it. Each groups by
			// IsMusic, so music and non-music types appear as separate groups.
			var selectableTypes = audioandVideoTypes.Select(m => new MediaTypeWrapper(m)).ToList();

			audioMediaTypesView = new ListCollectionView(selectableTypes)
			{
				Filter = o => (o as MediaTypeWrapper).MediaType.IsAudio()
			};
			audioMediaTypesView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(MediaTypeWrapper.IsMusic)));

			videoMediaTypesView = new ListCollectionView(selectableTypes)
			{
				Filter = o => (o as MediaTypeWrapper).MediaType.IsVideo()
			};
			videoMediaTypesView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(MediaTypeWrapper.IsMusic)));
		}

		private Dictionary<ImageSource, string> covers = new Dictionary<ImageSource, string>();

		public PropertiesWindow()
		{
			InitializeComponent();

			GUIUtils.SetWindowOwner_MainWnd(this);
		}

		public PropertiesEditorVm Vm => DataContext as PropertiesEditorVm;

		public global::MediaManager.Model.MediaTypes CurrentMediaType
		{
			get => (global::MediaManager.Model.MediaTypes)GetValue(CurrentMediaTypeProperty);
			set => SetValue(CurrentMediaTypeProperty, value);
		}
		private void OnCurrentMediaTypeChanged()
		{
			// The tag editor is chosen from the layout reported for the data and type. Only Music
			// and Other set the AllSameLayoutTextBlock caption, so other layouts keep the previous
			// caption. An unmatched layout leaves tags null, which empties TagContainer.
			UserControl tags = null;
			var mediaType = CurrentMediaType;
			switch (GetItemDisplayLayoutConverter.GetLayout(ItemDisplayData, mediaType))
			{
				case ItemDisplayLayout.Invalid:
					tags = new OtherTags();
					break;
				case ItemDisplayLayout.Music:
					tags = new MusicTags();
					AllSameLayoutTextBlock.Text = GUIUtils.GetStringResource("IDS_MAINWND_TAB_MUSIC");
					break;
				case ItemDisplayLayout.Movies:
					tags = new MovieTags();
					break;
				case ItemDisplayLayout.Series:
					tags = new TVSeriesTags();
					break;
				case ItemDisplayLayout.Other:
					tags = new OtherTags();
					AllSameLayoutTextBlock.Text = GUIUtils.GetStringResource("IDS_Other");
					break;
			}

			// The caption changes only for music or movie types when the window was not opened
			// from the tag searcher. Otherwise the previous caption stays.
			if (ShowMusicTagsButton)
			{
				LeftButtonContent = GUIUtils.GetStringResource("ItemDisplay_TagsAndEditMenu_TagsFromInternet");
			}
			else if (ShowMovieTagsButton)
			{
				LeftButtonContent = GUIUtils.GetStringResource("ItemDisplay_TagsAndEditMenu_MovieTagsFromInternet");
			}
			TagContainer.Content = tags;
			Vm.EditableData.MediaType.Value = mediaType;
			// Swapping ItemsSource can raise SelectionChanged, which ListView_SelectionChanged
			// ignores while the list is hidden. The wrapper is looked up in the unfiltered
			// SourceCollection by type, and a type with no wrapper (for example one removed in the
			// freeware build) gives a null selection.
			MediaTypeListView.ItemsSource = MediaTypesView;
			MediaTypeListView.SelectedItem = (MediaTypesView.SourceCollection as IEnumerable<MediaTypeWrapper>)
				.FirstOrDefault(w => w.MediaType == mediaType);
		}
		/// <summary>
		/// Is button "Get tags only" visible.
		/// It is visible only for music files and only it isn't opened from Tag Searcher.
		/// </summary>
		public bool ShowMusicTagsButton => IsOpenedFromTagsSearcher == false && CurrentMediaType.IsMusic();
		public bool ShowMovieTagsButton => IsOpenedFromTagsSearcher == false && CurrentMediaType.IsMovies();

		public ListCollectionView MediaTypesView => GetMediaTypeView(CurrentMediaType);
		/// <summary>
		/// Audio types get the audio view. Every other type, including Invalid, gets the video
		/// view.
		/// </summary>
		public static ListCollectionView GetMediaTypeView(global::MediaManager.Model.MediaTypes currentMediaType)
		{
			if (currentMediaType.IsAudio())
				return audioMediaTypesView;
			return videoMediaTypesView;
		}
		public MoItemDisplayData ItemDisplayData
		{
			get => Vm?.ItemDisplayData;
			// Order matters: the view model is initialized first because the media-type callback
			// reads Vm.EditableData, and covers are loaded from the new data last.
			set
			{
				Vm?.Initialize(value);
				CurrentMediaType = value.EditableData.MediaType.Value; // initialize current media type with correct value
				CreateCovers();
			}
		}

		public bool IsOpenedFromTagsSearcher { get; set; } = false;

		public bool HasMultiCovers
		{
			get => (bool)GetValue(HasMultiCoversProperty);
			set => SetValue(HasMultiCoversProperty, value);
		}

		private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var lb = sender as ListBox;
			// Acting only when the list is visible stops rebinding in OnCurrentMediaTypeChanged
			// from closing the popup or setting the type again. A cleared selection maps to the
			// enum default.
			if (lb.IsVisible)
			{
				MediaTypePopup.IsOpen = false;
				CurrentMediaType = (lb.SelectedItem as MediaTypeWrapper)?.MediaType ?? default(global::MediaManager.Model.MediaTypes);
			}
		}

		protected override void OnOk()
		{
			// Saves through the view model before the base class completes the dialog.
			Vm?.SaveCommand.Execute(null);
			base.OnOk();
		}

		private void WPFDialog_LeftButtonClick(object sender, EventArgs e)
		{
			// Runs the lookup that matches the caption chosen in OnCurrentMediaTypeChanged,
			// passing this window as the command parameter.
			if (ShowMusicTagsButton)
			{
				Vm?.MusicTagsFromInternetCommand.Execute(this);
			}
			else if (ShowMovieTagsButton)
			{
				Vm?.MovieTagsFromInternetCommand.Execute(this);
			}
		}

		// covers
		private void LyricsClear_Click(object sender, RoutedEventArgs e)
		{
			LyricsBox.Text = "";
		}
		private void CoversListBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Thumbnails are reloaded every time the list becomes visible, not just once.
			if ((bool)e.NewValue == true)
			{
				CreateCovers();
			}
		}
		/// <summary>
		/// Because this is async void, callers do not wait, and HasMultiCovers and the list source
		/// change only after GetImages completes. The image-to-path map is kept so a selected
		/// thumbnail can be traced back to its file.
		/// </summary>
		private async void CreateCovers()
		{
			covers = await MoImageHelper.GetImages(ItemDisplayData?.Files.OfType<MediaFileVm>(), 50);
			HasMultiCovers = covers.Count > 1;
			CoversListBox.ItemsSource = covers.Keys;
		}
		private void CoversListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The path is set only for a thumbnail found in the map, while the popup closes in
			// every case.
			if (CoversListBox.SelectedItem is ImageSource src && covers.TryGetValue(src, out var imgpath))
			{
				Vm.EditableData.PrimaryPicturePath.Value = imgpath;
			}
			CoversPopup.IsOpen = false;
		}

		/// <summary>
		/// Returns the chosen file path, or null when the dialog is cancelled.
		/// </summary>
		public static string SelectCoverPath()
		{
			using (var dialog = new System.Windows.Forms.OpenFileDialog()
			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),

				Filter = "Images (*.BMP;*.JPG;*.GIF,*.PNG,*.TIFF)|*.BMP;*.JPG;*.GIF;*.PNG;*.TIFF|" +
						"All files (*.*)|*.*",
				Multiselect = false,
				CheckFileExists = true,
				Title = GUIUtils.GetStringResource("EditMode_Prompt_ChooseCover"),
				AutoUpgradeEnabled = true
			})
			{
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					return dialog.FileName;
			}
			return null;
		}
		/// <summary>
		/// Copies the current primary picture file to the chosen path, overwriting any existing
		/// file. Copy errors are logged and not rethrown.
		/// </summary>
		public static void SaveCover(MoEditableData EditableData)
		{
			using (var dialog = new System.Windows.Forms.SaveFileDialog
			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),

				Filter = "Images (*.BMP;*.JPG;*.GIF,*.PNG,*.TIFF)|*.BMP;*.JPG;*.GIF;*.PNG;*.TIFF|" +
						"All files (*.*)|*.*",
				Title = GUIUtils.GetStringResource("EditMode_Prompt_SaveCover"),
				AutoUpgradeEnabled = true,
				FileName = $"{EditableData.PureTitle}_cover",
			})
			{
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					try
					{

						var saveImagePath = dialog.FileName;
						File.Copy(EditableData.PrimaryPicturePath.Value, saveImagePath, true);
					}
					catch (Exception ex)
					{
						global::MediaManager.MoManager.Logger.Error($"Cannot save cover {EditableData.PrimaryPicturePath.Value} to location {dialog.FileName}", ex);
					}
			}
		}
		public static void PasteCover(MoEditableData EditableData)
		{
			string saveImagePath = null;
			try
			{
				if (!System.Windows.Forms.Clipboard.ContainsImage())
					return;
				// The clipboard image is encoded to PNG in memory only to hash its bytes, so an
				// identical image always gets the same file name in the covers folder. It is then
				// fetched from the clipboard again and written to that file.
				using (var ms = new MemoryStream())
				{
					System.Windows.Forms.Clipboard.GetImage().Save(ms, ImageFormat.Png);
					ms.Position = 0;

					saveImagePath = Path.Combine(global::MediaManager.Config.MoSettings.Instance.CoversFolder, global::MediaManager.Utils.FileUtils.GetMd5(ms.ToArray()) + ".png");

					System.Windows.Forms.Clipboard.GetImage().Save(saveImagePath, ImageFormat.Png);

					EditableData.PrimaryPicturePath.Value = saveImagePath;
				}
			}
			catch (Exception ex)
			{
				global::MediaManager.MoManager.Logger.Error($"Cannot paste cover {EditableData.PrimaryPicturePath.Value} to location {saveImagePath}", ex);
			}
		}
		private void LoadCover_Click(object sender, RoutedEventArgs e)
		{
			var path = SelectCoverPath();
			if (path != null)
				Vm.EditableData.PrimaryPicturePath.Value = path;
		}

		private void SaveCover_Click(object sender, RoutedEventArgs e)
		{
			SaveCover(Vm.EditableData);
		}
		private void ClearCover_Click(object sender, RoutedEventArgs e)
		{
			Vm.EditableData.PrimaryPicturePath.Value = "";
		}
		private void PasteCover_Click(object sender, RoutedEventArgs e)
		{
			PasteCover(Vm.EditableData);
		}
		private void PasteLyrics_Click(object sender, RoutedEventArgs e)
		{
			if (!System.Windows.Forms.Clipboard.ContainsText())
				return;
			LyricsBox.Text = System.Windows.Forms.Clipboard.GetText();
		}
		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			// The URI goes to Process.Start, and the event is marked handled so the hyperlink does
			// not also navigate on its own.
			Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
			e.Handled = true;
		}
		private void SourceButton_Click(object sender, RoutedEventArgs e)
		{
			// Buttons carry their target URL in Tag, and a button without a string Tag does
			// nothing.
			var button = sender as System.Windows.Controls.Button;
			if (button != null)
			{
				var tagurl = button.Tag as string;
				if (tagurl != null)
				{
					Process.Start(new ProcessStartInfo(tagurl));
					e.Handled = true;
				}
			}
		}
		private async void AddSubtitle_Click(object sender, RoutedEventArgs e)
		{
			if (openSubFileDialog.ShowDialog() == true)
			{
				var wrapper = Vm.AddSubtitle(openSubFileDialog.FileName);
				// The 50 ms wait gives the list time to include the new wrapper before it is
				// scrolled into view.
				await Task.Delay(50);
				SubtitlesListBox.ScrollIntoView(wrapper);
			}
		}
		/// <summary>
		/// One static dialog is shared by all windows. RestoreDirectory puts the working directory
		/// back after it closes.
		/// </summary>
		private static Microsoft.Win32.OpenFileDialog openSubFileDialog = new OpenFileDialog()
		{
			Filter = "Subtitle files (*.srt, *.sub) | *.srt; *.sub",
			Multiselect = false,
			CheckFileExists = true,
			DefaultExt = ".srt",
			InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
			RestoreDirectory = true,
		};
	}
}
