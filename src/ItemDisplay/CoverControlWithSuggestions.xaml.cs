/*
 * A WPF user control that shows an item's cover and lets the user load, paste, save or clear it,
 * or pick it from proposals. UpdateCoversState counts the distinct cover paths in ItemDisplayData
 * and sets the HasAnyCovers, HasMultiCovers, CanShowCoverProposals and CanEditCovers flags. Every
 * button handler first changes PrimaryPicturePath and then calls UpdateCoversState again.
 * UpdateCoverProposals fills InnerAlbumsProposalList with the covers already in the selection. For
 * a single artist it also fills AdditionalAlbumsProposalsList, first from local albums and then
 * from a server call. idOfArtistThatHasCoversLoaded keeps a second fetch for the same artist from
 * running.
 */
using TormeraComponents;
using TormeraComponents.MM;
using jData.media;
using MediaManager;
using MediaManager.Config;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Image = System.Drawing.Image;
using DataFormats = System.Windows.Forms.DataFormats;
using DialogResult = System.Windows.Forms.DialogResult;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using Rectangle = System.Drawing.Rectangle;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace CytaRo.ItemDisplay
{
	/// <summary>
	/// Interaction logic for CoverControlWithSuggestions.xaml
	/// </summary>
	public partial class CoverControlWithSuggestions : UserControl
	{
		/// <summary>
		/// Covers already present in the current selection; cleared and rebuilt on every proposal
		/// update, even when the additional list is kept.
		/// </summary>
		public ObservableList<AlbumProposal> InnerAlbumsProposalList { get; } = new ObservableList<AlbumProposal>();
		/// <summary>
		/// Other covers of the single selected artist, local albums first and server albums after
		/// them; kept as they are while the artist matches the one last fetched.
		/// </summary>
		public ObservableList<AlbumProposal> AdditionalAlbumsProposalsList { get; } = new ObservableList<AlbumProposal>();
		/// <summary>
		/// Set only when a fetch actually starts, so a tooltip showing (showNewCovers false) never
		/// marks an artist as loaded; while null it also matches an artist that is not found, which
		/// then returns early.
		/// </summary>
		private string idOfArtistThatHasCoversLoaded = null;

		public CoverControlWithSuggestions()
	    {
	        InitializeComponent();
	        // Style lookup and moving the button bar are deferred to Loaded, when resources and
	        // the visual tree are available.
	        Loaded += CoverControlWithSuggestions_Loaded;
        }


        private void CoverControlWithSuggestions_Loaded(object sender, RoutedEventArgs e)
        {
            // Style_DefaultButton is applied only when the host has not set ButtonStyleOverride
            // itself.
            Style newStyle = this.FindResource("Style_DefaultButton") as Style;

            if (this.ButtonStyleOverride == null)
            {
                if (newStyle != null)
                {
					this.ButtonStyleOverride = newStyle;
                }
            }

            // The button bar must be removed from its ContentControl before it is added elsewhere,
            // because a WPF element can have only one logical parent; the now empty overlay
            // container is collapsed.
            if (this.MoveButtonsToTop)
            {
                ContentControl originalParentToMoveFrom = this.buttonBar.Parent as ContentControl;
                if (originalParentToMoveFrom != null)
                {
					originalParentToMoveFrom.Content = null;
					this.overlayButtonsContainer.Visibility = Visibility.Collapsed;
					this.topButtonsContainer.Children.Add(this.buttonBar);
                }
            }
        }

        /// <summary>
        /// Every new ItemDisplayData recomputes the flags with itemDisplayDataChanged set to true,
        /// which also resets CanEditCovers.
        /// </summary>
        public static readonly DependencyProperty ItemDisplayDataProperty = DependencyProperty.Register(
            "ItemDisplayData",
            typeof(MoItemDisplayData),
            typeof(CoverControlWithSuggestions),
            new PropertyMetadata(null, (d, e) => (d as CoverControlWithSuggestions).OnItemDisplayDataChanged()));

		public MoItemDisplayData ItemDisplayData
		{
			get { return (MoItemDisplayData)GetValue(ItemDisplayDataProperty); }
			set { SetValue(ItemDisplayDataProperty, value); }
		}

		private void OnItemDisplayDataChanged()
		{
            UpdateCoversState(true);
        }

        /// <summary>
        /// Read only once, in the Loaded handler, so setting it after the control has loaded does
        /// not move the buttons.
        /// </summary>
        public static readonly DependencyProperty MoveButtonsToTopProperty = DependencyProperty.Register(
            "MoveButtonsToTop",
            typeof(bool),
            typeof(CoverControlWithSuggestions));

        public bool MoveButtonsToTop
        {
            get { return (bool)GetValue(MoveButtonsToTopProperty); }
            set { SetValue(MoveButtonsToTopProperty, value); }
        }

        public static readonly DependencyProperty ButtonStyleOverrideProperty = DependencyProperty.Register(
            "ButtonStyleOverride",
            typeof(Style),
            typeof(CoverControlWithSuggestions));

        public Style ButtonStyleOverride
        {
            get { return (Style)GetValue(ButtonStyleOverrideProperty); }
            set { SetValue(ButtonStyleOverrideProperty, value); }
        }


        // More than one cover
        public static readonly DependencyProperty HasMultiCoversProperty = DependencyProperty.Register(
            "HasMultiCovers",
            typeof(bool),
            typeof(CoverControlWithSuggestions));

        public bool HasMultiCovers
        {
            get { return (bool)GetValue(HasMultiCoversProperty); }
            set { SetValue(HasMultiCoversProperty, value); }
        }

        // At least one cover
        public static readonly DependencyProperty HasAnyCoversProperty = DependencyProperty.Register(
            "HasAnyCovers",
            typeof(bool),
            typeof(CoverControlWithSuggestions));

        public bool HasAnyCovers
        {
            get { return (bool)GetValue(HasAnyCoversProperty); }
            set { SetValue(HasAnyCoversProperty, value); }
        }

        // Whether cover proposals can be shown
        public static readonly DependencyProperty CanShowCoverProposalsProperty = DependencyProperty.Register(
            "CanShowCoverProposals",
            typeof(bool),
            typeof(CoverControlWithSuggestions));

        public bool CanShowCoverProposals
        {
            get { return (bool)GetValue(CanShowCoverProposalsProperty); }
            set { SetValue(CanShowCoverProposalsProperty, value); }
        }

        // When Edit is toggled, covers are editable
        public static readonly DependencyProperty CanEditCoversProperty = DependencyProperty.Register(
            "CanEditCovers",
            typeof(bool),
            typeof(CoverControlWithSuggestions));

        public bool CanEditCovers
        {
            get { return (bool)GetValue(CanEditCoversProperty); }
            set { SetValue(CanEditCoversProperty, value); }
        }

        // When something is clicked - show new covers, otherwise show only available covers
        public static readonly DependencyProperty ShowNewCoversProperty = DependencyProperty.Register(
            "ShowNewCovers",
            typeof(bool),
            typeof(CoverControlWithSuggestions));

        public bool ShowNewCovers
        {
            get { return (bool)GetValue(ShowNewCoversProperty); }
            set { SetValue(ShowNewCoversProperty, value); }
        }

        // When proposals are loading - spinner
        public static readonly DependencyProperty IsLoadingNewCoversProperty = DependencyProperty.Register(
            "IsLoadingNewCovers",
            typeof(bool),
            typeof(CoverControlWithSuggestions));

        public bool IsLoadingNewCovers
        {
            get { return (bool)GetValue(IsLoadingNewCoversProperty); }
            set { SetValue(IsLoadingNewCoversProperty, value); }
        }


		
        
        /// <summary>
        /// With one item, a non-empty Value counts as one cover. With several items, Value is null
        /// and the distinct values are counted, null included: paths A, A, B give 2, and A, null
        /// also give 2, so HasMultiCovers is true; all null gives 0.
        /// </summary>
        public void UpdateCoversState(bool itemDisplayDataChanged = false)
		{
			MoItemDisplayData cardViewData = ItemDisplayData;

			int numberOfCovers = 0;
			if (cardViewData?.EditableData?.PrimaryPicturePath?.Value == null)
			{
				if (cardViewData?.EditableData?.PrimaryPicturePath is IMultiEditableProperty multiPath)
				{
					if (multiPath.MultiItemValues.Any(mv => mv != null))
					{
						numberOfCovers = multiPath.MultiItemValues.Distinct().Count();
					}
				}
			}
			else
			{
				if (!String.IsNullOrEmpty(cardViewData?.EditableData?.PrimaryPicturePath?.Value))
				{
					numberOfCovers = 1;
				}
			}

			HasMultiCovers = numberOfCovers > 1;
			HasAnyCovers = numberOfCovers > 0;
            // Proposals are offered when the selection has several covers, or when there is a
            // single artist value to look up.
            CanShowCoverProposals = HasMultiCovers || (cardViewData?.EditableData?.Artist.Value != null);

            // Only a data change resets edit mode: a single-cover item starts editable and a
            // multi-cover selection starts locked. The button handlers pass false, so the user's
            // Edit choice survives them.
            if (itemDisplayDataChanged)
            {
                CanEditCovers = !HasMultiCovers;
            }
        }

		/// <summary>
		/// showNewCovers is true from the popup, which may query the server, and false from the
		/// tooltip, which only shows the selection and whatever is already loaded.
		/// </summary>
		private async Task UpdateCoverProposals(bool showNewCovers)
		{
			MoItemDisplayData cardViewData = ItemDisplayData;
			if (cardViewData?.EditableData == null)
			{
				return;
			}

			List<AlbumProposal> albumsInSelection = null;

            // create list of albums that are in selection
            if (cardViewData.EditableData.PrimaryPicturePath is IMultiEditableProperty multiPath && multiPath.MultiItemValues.Count > 1)
            {
                albumsInSelection = multiPath.MultiItemValues
                                         .Distinct()
                                         .Select(v => new AlbumProposal(null, v, true))
                                         .ToList();
            }
            else
            {
                var albumProposal = new AlbumProposal(null, cardViewData.EditableData.PrimaryPicturePath.Value, true);
				albumsInSelection = [albumProposal];
			}
            InnerAlbumsProposalList.Clear();
            InnerAlbumsProposalList.AddRange(albumsInSelection);

			// With several artists there is nothing to look up, so ShowNewCovers and the
			// additional list keep their previous state.
			if (cardViewData.EditableData.Artist is IMultiEditableProperty artistMulti && artistMulti.MultiItemValues.Count > 1)
			{
				return;
			}

            this.ShowNewCovers = showNewCovers;

            // process more albums
            string artist = cardViewData.EditableData.Artist.Value;
            ArtistVm artistVm = MMHolder.DataProvider.Artists?.FirstOrDefault(a => a.Name == artist);

            // The same artist as the last fetch keeps the existing additional list, so reopening
            // the popup does not query again.
            if (artistVm?.Uid == this.idOfArtistThatHasCoversLoaded) // has covers been loaded for currently edited artist?
            {
                return;
            }
            
            AdditionalAlbumsProposalsList.Clear();
			// The list is cleared for a new artist, but only the popup path goes on to fetch; the
			// tooltip leaves it empty.
			if (artistVm == null || !showNewCovers)
            {
                return;
            }
            // The Uid is recorded before the await, so a second open for the same artist during
            // the fetch returns at the check above instead of starting another.
            this.idOfArtistThatHasCoversLoaded = artistVm?.Uid;

            IsLoadingNewCovers = true;

            // add albums of this artist from MO
            List<AlbumProposal>? albumsFromMO = MMHolder.DataProvider.Albums?.Where(a => a.Artist?.Uid == artistVm.Uid)
                                                    .Where(a => albumsInSelection?.Select(la => la.CoverPath).Contains(a.ImagePaths.FirstOrDefault()) is not true)
                                                    .Select(a => new AlbumProposal(a.Name, a.ImagePaths.FirstOrDefault(), true))
                                                    .ToList();
            AdditionalAlbumsProposalsList.AddRange(albumsFromMO);



            // continue on the server
            List<jData.media.Album> albumsFromNetwork = await Task.Run(() => TormeraComponents.TormeraServerAPI.ArtistBrowserAPI.getAlbumsOfArtist(artistVm.Uid, null)?.data);

            if (albumsFromNetwork != null)
            {
                // Server albums whose name equals a local album title are skipped. The rest are
                // added with their cover URL and false as the third argument, unlike the local
                // ones.
                var proposalsFromNetwork = albumsFromNetwork.Where(a => albumsFromMO.Select(am => am.Title).Contains(a.name) is false)
                                                            .Select(a => new AlbumProposal(a.name, a.coverUrl, false));

                AdditionalAlbumsProposalsList.AddRange(proposalsFromNetwork);
            }

			IsLoadingNewCovers = false;
		}


        

        // Load cover
        private void LoadCover_Click(object sender, RoutedEventArgs e)
        {
            // A cancelled dialog returns null, so the path stays as it was, but the flags are
            // still refreshed.
            string selectedCoverPath = SelectCoverPath();

            if (selectedCoverPath != null)
            {
                if (ItemDisplayData?.EditableData != null)
                {
                    ItemDisplayData.EditableData.PrimaryPicturePath.Value = selectedCoverPath;
                }
            }

            UpdateCoversState(false);
        }

        /// <summary>
        /// Returns the chosen file's full path, or null when the dialog is cancelled; the file must
        /// exist.
        /// </summary>
        public static string SelectCoverPath()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // Set the properties for the OpenFileDialog
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            openFileDialog.Filter = "Images (*.BMP;*.JPG;*.JPEG;*.GIF,*.PNG,*.TIFF)|*.BMP;*.JPG;*.JPEG;*.GIF;*.PNG;*.TIFF|All files (*.*)|*.*";
			openFileDialog.Multiselect = false;
			openFileDialog.CheckFileExists = true;
            openFileDialog.Title = GUIUtils.GetStringResource("EditMode_Prompt_ChooseCover");
			openFileDialog.AutoUpgradeEnabled = true;

            // Show the OpenFileDialog
            DialogResult result = openFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Get the selected file path
                return openFileDialog.FileName;
            }

            return null;
        }


        // Edit cover
        private void EditCovers_Click(object sender, RoutedEventArgs e)
        {
            // This is the only way to unlock editing for a multi-cover selection; it stays
            // unlocked until ItemDisplayData changes.
            this.CanEditCovers = true;
        }

		
		// just Paste the cover
		private void PasteCover_Click(object sender, RoutedEventArgs e)
		{
			PasteCover(ItemDisplayData?.EditableData);
			UpdateCoversState(false);
		}

		/// <summary>
		/// A clipboard image is encoded as PNG and named by the MD5 of those bytes in the covers
		/// folder, so pasting the same image again writes to the same file. Any failure is logged
		/// and swallowed, leaving the path as it was.
		/// </summary>
		public static void PasteCover(MoEditableData editableData)
        {
			if (editableData == null)
			{
				return;
			}

			string pastedFilePath = null;

			// pasting
			try
			{
				// When the clipboard holds no image, nothing changes.
				if (System.Windows.Forms.Clipboard.ContainsImage())
				{
					using (MemoryStream stream = new MemoryStream())
					{
						System.Windows.Forms.Clipboard.GetImage().Save(stream, ImageFormat.Png);
						stream.Position = 0;

						// saving in unmodified format png
						pastedFilePath = Path.Combine(MoSettings.Instance.CoversFolder, $"{FileUtils.GetMd5(stream.ToArray())}.png");
						// The clipboard image is read a second time and written straight to the
						// file, and only after that is the path assigned.
						System.Windows.Forms.Clipboard.GetImage().Save(pastedFilePath, ImageFormat.Png);

						editableData.PrimaryPicturePath.Value = pastedFilePath;

					}
				}         
			}
			catch (Exception ex)
			{
				MoManager.Logger.Error($"Cannot paste cover {editableData.PrimaryPicturePath.Value} to location {pastedFilePath}", ex);
			}
		}

		// Save cover 
		private void SaveCover_Click(object sender, RoutedEventArgs e)
        {
            SaveCover(ItemDisplayData?.EditableData);
        }

        /// <summary>
        /// Copies the current cover file, overwriting the destination. The default extension comes
        /// from the source, and the suggested name is the pure title plus "_cover". A cancelled
        /// dialog does nothing; copy errors are logged.
        /// </summary>
        public static void SaveCover(MoEditableData EditableData)
        {
            if (EditableData == null)
            {
                return;
            }

            // Create a SaveFileDialog
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
				Filter = "Images|*.png;*.bmp;*.jpg;*.jpeg;*.tiff;*.gif",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),
                Title = GUIUtils.GetStringResource("EditMode_Prompt_SaveCover"),
				AutoUpgradeEnabled = true,
                FileName = EditableData.PureTitle.Value + "_cover",
                AddExtension = true
            };

            try
            {
                // original "source"
                string sourceFile = EditableData.PrimaryPicturePath.Value;
                string extension = Path.GetExtension(sourceFile);
                saveFileDialog.DefaultExt = extension;

                // Show the SaveFileDialog
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // "Destination"
                    string destinationFile = saveFileDialog.FileName;

                    // Copy the image
                    File.Copy(sourceFile, destinationFile, true);

                }
            }
            catch(Exception ex)
            {
                MoManager.Logger.Error($"Cannot save cover {EditableData.PrimaryPicturePath.Value} to location {saveFileDialog.FileName}", ex);
            }
        }

        // Clear 
        private void ClearCover_Click(object sender, RoutedEventArgs e)
        {
            if (this.ItemDisplayData?.EditableData != null)
            {
                // An empty string, not null, means "no cover"; for a single item UpdateCoversState
                // then counts zero covers.
                this.ItemDisplayData.EditableData.PrimaryPicturePath.Value = "";
            }
			UpdateCoversState(false);
		}


		// trigger query for available covers
		private async void coverPickerPopup_Opened(object sender, EventArgs e)
		{
			await UpdateCoverProposals(true);
		}

		// trigger query for available covers
		private async void coverProposalsTooltip_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Runs only when the tooltip becomes visible, not when it hides.
			if (sender is FrameworkElement fe && fe.IsVisible)
            {
                await UpdateCoverProposals(false);
			}
		}

		
        // Select available cover
        private void cover_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking a proposal writes its cover path (or an empty string) into the item. The
            // popup closes and the flags refresh even if the sender carried no proposal.
            if (sender is FrameworkElement fe && fe.DataContext is AlbumProposal albumProposal && albumProposal != null)
            {
                if (ItemDisplayData?.EditableData != null)
                {
                    ItemDisplayData.EditableData.PrimaryPicturePath.Value = albumProposal.CoverPath?.ToString() ?? string.Empty;
                }
            }
            
            coverPickerPopup.IsOpen = false;
            this.UpdateCoversState(false);
        }
    }
}
