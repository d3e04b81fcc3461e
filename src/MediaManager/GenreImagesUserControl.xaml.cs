/*
 * Shows up to four artists for a genre's file group, most frequent first, and refreshes them
 * whenever the group reports an update. The FileGroup setter moves the Updated subscription from
 * the old group to the new one and takes a snapshot of its items. Each update takes a new snapshot
 * and schedules a refresh through DelayHelper. The refresh builds the artist list on a worker
 * thread from that snapshot and then assigns it to the items control on the UI dispatcher.
 */
using MediaManager.ViewModel;
using BelsaTra.Utils;
using TormeraComponents.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public partial class GenreImagesUserControl : UserControl
    {
        // Fields
        private FileGroup<GenreVm>? fileGroup = null;
        /// <summary>
        /// Snapshot of the group's items in a separate list, which the background refresh reads
        /// instead of the group's own collection.
        /// </summary>
        private List<MediaFileVm>? filesCopy = new List<MediaFileVm>();

        public class ArtistItem
        {
            public ArtistItem(ArtistVm? artist)
            {
                Artist = artist;
            }

            public ArtistVm? Artist { get; }
            public double Offset { get; set; } = 0d;
            public Thickness ItemMargin { get; set; } = new Thickness(0);
        }

        public GenreImagesUserControl()
        {
            InitializeComponent();
        }

        public FileGroup<GenreVm>? FileGroup
        {
            get => fileGroup;
            set
            {
                // Setting the same group again does nothing, so no second Updated handler is
                // added.
                if (!Equals(fileGroup, value))
                {
                    if (fileGroup != null)
                    {
                        fileGroup.Updated -= FileGroup_Updated;
                    }

                    fileGroup = value;

                    // Clearing to null on unload drops the subscription but keeps the previous
                    // snapshot and the items already shown.
                    if (value != null)
                    {
                        value.Updated += FileGroup_Updated;
                        filesCopy = value.Items.ToList();

                        RefreshImages();
                    }
                }
            }
        }
        // Methods
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            FileGroup = DataContext as FileGroup<GenreVm>;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            FileGroup = null;
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FileGroup = DataContext as FileGroup<GenreVm>;
        }

        private void FileGroup_Updated(object? sender, EventArgs e)
        {
            filesCopy = fileGroup?.Items.ToList();

            DelayHelper.Delay(50, RefreshImages);
        }

        private void RefreshImages()
        {
            _ = Task.Run(RefreshImagesImpl);
        }

        private void RefreshImagesImpl()
        {
            var zeroThickness = new Thickness(0);

            if (filesCopy == null) return;
            
            // Groups by artist, drops files without one, and keeps the four largest groups. For
            // example, counts A=5, B=3, C=3, D=1, E=1 give A, B, C, D, because the stable sort
            // keeps first-seen order on ties.
            var artistItems = filesCopy
                .GroupBy(f => f.ArtistToUse)
                .Where(g => g.Key != null)
                .OrderByDescending(g => g.Count())
                .Take(4)
                .Select(g => new ArtistItem(g.Key))
                .ToList();

            // When no file has an artist, a single placeholder item with a null artist is shown.
            if (artistItems.Count == 0)
            {
                artistItems.Add(new ArtistItem(null));
            }

            if (artistItems.Count > 1)
            {
                artistItems.First().ItemMargin = zeroThickness;
            }

            // ItemsSource must be set on the UI thread, so the list is marshalled back from the
            // worker thread.
            UIDispatcher.BeginInvokeIfNecessary(() =>
            {
                itemsControl.ItemsSource = artistItems;
            });
        }
    }
}
