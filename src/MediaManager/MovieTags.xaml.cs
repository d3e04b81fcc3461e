/*
 * Code-behind for a movie tag editor whose DataContext is expected to be a MoEditableData. When
 * the year combo loses focus, its text is checked, and an unusable year rolls back the pending
 * Year edit. The proposal methods gather suggestion values from every movie-type media file in the
 * shared data provider.
 */
using TormeraComponents.MM;
using BelsaTra.Utils;
using ManagedInterfaces.EditableItems;
using MediaManager.Model;
using MediaManager.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public partial class MovieTags : UserControl
    {
        MoEditableData? Vm => DataContext as MoEditableData;

        /// <summary>
        /// Accepts only integers strictly between 1000 and 3000, so "1999" passes while "1000",
        /// "3000" and "abc" fail.
        /// </summary>
        Predicate<string> passYearValidation = f=> {

            return int.TryParse(f, out int yr) && (yr > 1000)&&(yr<3000);

            };

        public MovieTags()
        {
            InitializeComponent();
        }
        private void YearsCombo_LostFocus(object sender, RoutedEventArgs e)
        {
            var c = sender as CytaRo.ItemDisplay.SuggestionsComboBox;
            if (!passYearValidation(c.Text))
            {
                // Drops the invalid edit and leaves Year at its earlier value.
                Vm.Year.DiscardChanges();
            }
        }

        /// <summary>
        /// Re-queries the data provider each time it is read, so the proposals reflect the current
        /// file list.
        /// </summary>
        IEnumerable<MediaFile> MediaFiles => MMHolder.DataProvider.MediaFiles.Where(mf => mf.MediaType == MediaTypes.MOVIE);

        /// <summary>
        /// Each proposal list is passed through NotNull and Distinct, and Distinct compares strings
        /// with case-sensitive default equality.
        /// </summary>
        IEnumerable<string> GetGenreProposals() => MediaFiles.Select(mf => mf.Genre).NotNull().Distinct();
        IEnumerable<string> GetActorsProposals() => MediaFiles.Select(mf => mf.Video.Actors).NotNull().Distinct();
        IEnumerable<string> GetDirectorsProposals() => MediaFiles.Select(mf => mf.Video.Directors).NotNull().Distinct();
        IEnumerable<string> GetProducersProposals() => MediaFiles.Select(mf => mf.Video.Producers).NotNull().Distinct();
        IEnumerable<string> GetWritersProposals() => MediaFiles.Select(mf => mf.Video.Writers).NotNull().Distinct();
        IEnumerable<string> GetProductionCompanyProposals() => MediaFiles.Select(mf => mf.Video.ProductionCompany).NotNull().Distinct();
    }
}
