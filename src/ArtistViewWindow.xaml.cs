/*
 * Code-behind for the artist view window. Its ComboBox and list events are routed into an
 * ArtistViewControlDataModelBase that reloads artists, compilations or similar artists. Closing is
 * cancelled and the window is hidden instead, so the same instance can be shown again through
 * Popup. Both Popup and closing update a visibility flag on the optional search data model
 * supplied through setSearchDataModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using BelsaTra.ArtistBrowser;
using BelsaTra.BaseServices.DebugUtils;



namespace CytaRo
{
    /// <summary>
    /// Interaction logic for ArtistViewWindow.xaml
    /// </summary>
    public partial class ArtistViewWindow 
    {
        /// <summary>
        /// Optional; it is only written when not null, and it receives the visibility flag from
        /// Popup and Window_Closing.
        /// </summary>
        SearchMusic.SearchMusicDataModelBase searchMusicDataModel;

        //------------------------------------------------------------
        // ctor()
        //------------------------------------------------------------
        public ArtistViewWindow()
        {
            using (new ScopedTraceNET("ArtistViewWindow ctor"))
            {
                InitializeComponent();
            }
        }

        //------------------------------------------------------------
        // setSearchDataModel()
        //------------------------------------------------------------
        public void setSearchDataModel(SearchMusic.SearchMusicDataModelBase dataModel)
        {
            searchMusicDataModel = dataModel;
        }


        //------------------------------------------------------------
        // Window_Closing()
        //------------------------------------------------------------
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (searchMusicDataModel != null) searchMusicDataModel.IsNonVisualArtistBrowserVisible = false;
            // Cancelling the close keeps the window alive, so Popup can show it again later. The
            // visibility flag is cleared first, just as Popup sets it.
            e.Cancel = true;
            this.Hide();
        }

        //------------------------------------------------------------
        // artistViewControl_GenreSelectionChanged
        //------------------------------------------------------------
        private void artistViewControl_GenreSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from any selector, so only ComboBox sources are handled,
            // and only when an item is selected.
            if (e.OriginalSource is ComboBox)
            {
                ComboBox cmbBox = e.OriginalSource as ComboBox;
                if(cmbBox.SelectedItem != null)
                {
                    // Takes the model from the window's DataContext, unlike the compilation
                    // handlers, which use the inner control's DataContext. A DataContext of any
                    // other type makes this throw.
                    ArtistViewControlDataModelBase dataModel = this.DataContext as ArtistViewControlDataModelBase;
                    dataModel.RetrieveArtistsByGenre(cmbBox.SelectedItem as GenreItem);
                }
            }
        }

        //------------------------------------------------------------
        // artistViewControl_CompilationsGenreSelectionChanged
        //------------------------------------------------------------
        private void artistViewControl_CompilationsGenreSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is ComboBox)
            {
                ComboBox cmbBox = e.OriginalSource as ComboBox;
                if (cmbBox.SelectedItem != null)
                {
                    ArtistViewControlDataModelBase dataModel = this.artistViewControl.DataContext as ArtistViewControlDataModelBase;
                    // Combines the newly chosen genre with the model's current SelectedYear,
                    // passing the same fixed 100u argument as the year handler.
                    dataModel.RetrieveCompilationsByGenreAndYear(cmbBox.SelectedItem as GenreItem, dataModel.SelectedYear, 100u);
                }
            }
        }

        //------------------------------------------------------------
        // artistViewControl_CompilationYearsSelectionChanged
        //------------------------------------------------------------
        private void artistViewControl_CompilationYearsSelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (e.OriginalSource is ComboBox)
            {
                ComboBox cmbBox = e.OriginalSource as ComboBox;
                if (cmbBox.SelectedItem != null)
                {
                    ArtistViewControlDataModelBase dataModel = this.artistViewControl.DataContext as ArtistViewControlDataModelBase;
                    // Reads both genre and year from the model rather than from the ComboBox that
                    // changed.
                    dataModel.RetrieveCompilationsByGenreAndYear(dataModel.SelectedCompilationGenre, dataModel.SelectedYear, 100u);
                }
            }
        }

        //------------------------------------------------------------
        // artistViewControl_RetrieveSimilarArtists
        //------------------------------------------------------------
        private void artistViewControl_RetrieveSimilarArtists(object sender, RoutedEventArgs e)
        {
            // Handled only when the event source is a list. Each entry is turned into a name with
            // ToString before the model is asked.
            if (e.OriginalSource is IList)
            {
                IList list = e.OriginalSource as IList;
                List<string> artists = new List<string>(list.Count);
                foreach (var item in list)
                {
                    artists.Add(item.ToString());
                }
                {
                    ArtistViewControlDataModelBase dataModel = this.DataContext as ArtistViewControlDataModelBase;
                    dataModel.RetrieveSimilarArtists(artists);
                }
            }
        }

        //------------------------------------------------------------
        // ArtistViewControl
        //------------------------------------------------------------
        public ArtistBrowser.ArtistViewUserControl ArtistViewControl
        {
            // Exposes the inner control so that other code can reach its methods.
            get { return artistViewControl; }
        }

        //------------------------------------------------------------
        // Popup
        //------------------------------------------------------------
        public void Popup(Point point)
        {
            // Owned by the main window, so it stays with that window, for example when it is
            // minimized.
            this.Owner = Application.Current.MainWindow;
            this.Left = point.X;
            this.Top = point.Y;
            this.Show();
            // Restores the window if it had been left minimized before it is focused and
            // activated.
            this.WindowState = WindowState.Normal;
            this.Focus();
            this.Activate();
            // Setting Topmost on and then off brings the window to the front without leaving it
            // always on top.
            this.Topmost = true;
            this.Topmost = false;

            if (searchMusicDataModel != null) searchMusicDataModel.IsNonVisualArtistBrowserVisible = true;
        }
    }
}
