/*
 * Hosts the import dialog, binds it to a PlaylistImporter and starts the import after the dialog
 * closes with a true result. Pasting into it sets the importer's link from the clipboard, which
 * starts the link check. The two import-mode radio buttons swap rows depending on where the dialog
 * was opened from.
 */
using CytaRo.Common;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace CytaRo
{
    public partial class ImportPlaylistDialog : WPFDialog, IComponentConnector
    {
        /// <summary>
        /// Defaults to true; the callback runs only when the value changes.
        /// </summary>
        public static readonly DependencyProperty IsOpenedFromMusicTabProperty
            = DependencyProperty.Register("IsOpenedFromMusicTab", typeof(bool), typeof(ImportPlaylistDialog),
              new PropertyMetadata(true, (d, e) => (d as ImportPlaylistDialog).OnIsOpenedFromMusicTabChanged()));
        public bool IsOpenedFromMusicTab
        {
            get => (bool)GetValue(IsOpenedFromMusicTabProperty);
            set => SetValue(IsOpenedFromMusicTabProperty, value);
        }
        private void OnIsOpenedFromMusicTabChanged()
        {
            // Whichever option comes first for this entry point takes row 0.
            if (IsOpenedFromMusicTab)
            {
                Grid.SetRow(SelectTracksRadioButton, 0);
                Grid.SetRow(WholePlaylistRadioButton, 2);
            }
            else
            {
                Grid.SetRow(SelectTracksRadioButton, 2);
                Grid.SetRow(WholePlaylistRadioButton, 0);
            }
        }
        ImportHelper.PlaylistImporter importer = new ImportHelper.PlaylistImporter();

        public ImportPlaylistDialog()
        {
            InitializeComponent();
            GUIUtils.SetWindowOwner_MainWnd(this);
            DataContext = importer;
        }

        public bool IsWebsiteMode
        {
            get => importer.IsWebsiteMode;
            set { importer.IsWebsiteMode = value; }
        }

        private void WPFWindow_Loaded(object sender, RoutedEventArgs e)
        {
            linkTextBox.Focus();
        }

        private void onPaste(object sender, RoutedEventArgs e)
        {
            // Each paste replaces the link and starts a new check, cancelling any earlier one.
            importer.Link = Clipboard.GetText();
        }

        protected override async void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // A false or null result means the dialog was dismissed, so nothing is imported.
            if (!DialogResult.GetValueOrDefault())
            {
                return;
            }
            await Task.Delay(50);
            // The radio choice is read only now, just before the import runs.
            importer.ImportWholePlaylist = WholePlaylistRadioButton.IsChecked.GetValueOrDefault();
            await importer.ImportAsync();
        }
    }
}
