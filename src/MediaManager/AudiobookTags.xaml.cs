/*
 * Supplies the WPF pieces that editing and display views bind to: an integer range check, value
 * converters that turn a media type or an item's file list into labels, visibilities, folder text,
 * a device or a folder count, a template selector keyed on search state, and code-behind for a
 * subtitle translation dialog and a TV series tag editor. Every converter here that declares
 * ConvertBack throws from it, so they work only one way. Converters that take MoItemDisplayData
 * work from the distinct FolderPath or Device values of its Files. The dialog builds its view
 * model once, binds it as DataContext, and expects Initialize to supply the language and text. The
 * TV series editor checks season and episode text when focus leaves the field and discards edits
 * that are not whole numbers from 1 to 100.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using MediaManager.Model;
using MediaManager.ViewModel;
using TormeraComponents.MM;
using ManagedInterfaces.EditableItems;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Globalization;
using CytaRo.ItemDisplay;
using CytaRo.Converters;
using System.Windows.Controls.Primitives;
using MediaManager.ItemDisplay;
using System.Linq;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Checks integer text against an inclusive Min..Max range; by default the bounds are the full
    /// int range, so only text that fails to parse is rejected.
    /// </summary>
    public class IntValidationRule : ValidationRule
    {
        public int Min { get; set; } = int.MinValue;
        public int Max { get; set; } = int.MaxValue;

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var intValue = value as string;
            // Null, non-string and empty input skip the check and count as valid, so a blank field
            // never blocks the binding.
            if (intValue != null && intValue != "")
            {
                try
                {
                    // int.Parse throws on non-numeric or out-of-int-range text, and the catch
                    // turns that exception's message into the validation error.
                    int progressValue = int.Parse(intValue);
                    // With Min=1 and Max=10, "12" fails here and the resource format string
                    // receives 12, 1 and 10 as its three arguments, while "10" passes because both
                    // bounds are inclusive.
                    if ((progressValue < Min) || (progressValue > Max))
                    {
                        string inputString = GUIUtils.GetStringResource("EditMode_Prompt_ValidationRuleStringFormat");
                        return new ValidationResult(false, string.Format(inputString, progressValue, Min, Max));
                    }
                }
                catch (Exception ex)
                {
                    return new ValidationResult(false, ex.Message);
                }
            }
            return ValidationResult.ValidResult;
        }
    }

    // converts the given MediaType to the label of its group field (e.g. "Group" for a RadioStation, "Category" by default)
    public class MediaTypeToLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a MediaTypes value, including null, gets an empty label instead
            // of the default category label.
            if (!(value is MediaTypes mediaType))
                return "";
                                                  if (mediaType == MediaTypes.Genre)
                return GUIUtils.GetStringResource("EditMode_Prompt_Genre");
                                  else if (mediaType == MediaTypes.TVSeries)
                return GUIUtils.GetStringResource("EditMode_Prompt_SeriesTitle");
                                  else if (mediaType == MediaTypes.RadioShow || mediaType == MediaTypes.Podcast)
                return GUIUtils.GetStringResource("EditMode_Prompt_Podcast");
                                  else if (mediaType == MediaTypes.RadioStation)
                return GUIUtils.GetStringResource("cmf_RadioStation_Group");
                                  else if (mediaType == MediaTypes.Book)
                return GUIUtils.GetStringResource("EditMode_Prompt_Author");
                                  else
                return GUIUtils.GetStringResource("EditMode_Prompt_GroupCategory");
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotImplementedException(); }
    }

    // returns the visibility of the year or of the published date, depending on the given MediaType and release date
    public class MediaTypeToYearOrPublishedDateConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects the media type in values[0], the release date in values[1] and "year" or
            // another string as the parameter naming which element asks; a wrong count or any
            // wrong type collapses the element.
            if (values.Length != 2)
                return Visibility.Collapsed;

            if (values[0] is MediaTypes mediaType && values[1] is DateTime releaseDate && parameter is string viza)
            {
                switch (mediaType)
                {
                    case MediaTypes.TVSeries:
                    case MediaTypes.Podcast:
                    case MediaTypes.RadioStation:
                    case MediaTypes.RadioShow:
                        // These broadcast-style types always show the published date and hide the
                        // year.
                        return viza == "year" ? Visibility.Collapsed : Visibility.Visible;

                    case MediaTypes.Movie:
                        // A movie whose release date is DateTime.MinValue has no usable date, so
                        // the year is shown instead; for a movie with any other date, a "year"
                        // request gets Collapsed and any other parameter gets Visible.
                        if (releaseDate == DateTime.MinValue)
                            return viza != "year" ? Visibility.Collapsed : Visibility.Visible;
                        else
                            return viza == "year" ? Visibility.Collapsed : Visibility.Visible;

                    default:
                        // All remaining types show the year and hide the published date.
                        return viza != "year" ? Visibility.Collapsed : Visibility.Visible;
                }
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }

    public class ItemDisplayDataHasMultipleFolderPathsToVisibilityConverter : OneWayConverter<MoItemDisplayData>
    {
        /// <summary>
        /// Skip(1).Any() is true only when at least two distinct folder paths exist; a null item
        /// yields false and so Collapsed.
        /// </summary>
        protected override object Convert(MoItemDisplayData value, object parameter) =>
            value?.Files.Select(f => f.FolderPath).Distinct().Skip(1).Any() ?? false ? Visibility.Visible : Visibility.Collapsed;
    }

    public class OpenFolderVisibilityConverter : OneWayConverter<MoItemDisplayData>
    {
        /// <summary>
        /// Files on devices that are not real map to null, so the button shows only when
        /// SafeSingleOrDefault over the distinct values gives back a non-null folder path.
        /// </summary>
        protected override object Convert(MoItemDisplayData value, object parameter)
            => value?.Files.Select(f => f.Entity.Device.IsReal ? f.FolderPath : null).Distinct().SafeSingleOrDefault() != null
                ? Visibility.Visible
                : Visibility.Collapsed;
    }

    public class ItemDisplayDataToFoldersStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MoItemDisplayData emData && emData.Files != null)
            {
                var folders = emData.Files.Select(f => f.FolderPath).Distinct();
                // Files in folders A, A and B produce "A, B"; the order follows the first
                // appearance of each folder in Files.
                var result = string.Join(", ", folders);
                return result;
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ItemDisplayDataToDeviceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MoItemDisplayData emData && emData.Files != null)
            {
                var devices = emData.Files.Select(f => f.Device).Distinct();
                // Returns the device only when every file shares the same one; zero files or files
                // spread over two devices both end up returning null.
                if (devices.Count() == 1)
                    return devices.FirstOrDefault();
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ItemDisplayDataToFolderCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MoItemDisplayData emData && emData.Files != null)
                return emData.Files.Select(f => f.FolderPath).Distinct().Count();

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public partial class TranslateSubtitlesWindow : BelsaTra.RSControls.WPFDialog
    {
        /// <summary>
        /// Created once per window and never replaced, so bindings made against DataContext keep
        /// pointing at this instance.
        /// </summary>
        public TranslateSubtitlesVm Vm { get; } = new TranslateSubtitlesVm();

        public TranslateSubtitlesWindow()
        {
            this.InitializeComponent();

            // Owning the main window keeps the dialog above it and centred relative to it where
            // the dialog's XAML asks for owner-based placement.
            this.Owner = System.Windows.Application.Current.MainWindow;
            this.DataContext = Vm;
        }

        /// <summary>
        /// Language is assigned before text, and both properties are always assigned, even when
        /// empty, so the view model receives a change for each.
        /// </summary>
        public void Initialize(string currentLanguage, string currentText)
        {
            if (!string.IsNullOrEmpty(currentLanguage))
            {
                Vm.CurrentLanguage = currentLanguage;
            }
            else
            {
                Vm.CurrentLanguage = string.Empty; // to trigger the change event
                Log($@"Initialize() :: currentLanguage is empty");
            }

            if (!string.IsNullOrEmpty(currentText))
            {
                Vm.CurrentText = currentText;
                Log($@"Initialize() :: success");
            }
            else
            {
                Vm.CurrentText = string.Empty; // to trigger the change event
                Log($@"Initialize() :: failed, text is empty");
            }
        }

        private void Log(string message)
        {
            SubtitlesEditorVm.Logger.Info($@"TranslateSubtitlesWindow :: " + message);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // StopCommand runs after the base Closing handlers, whatever they set on e.
            base.OnClosing(e);

            Vm.StopCommand.Execute(null);
        }
    }

    /// <summary>
    /// Maps a SearchStates value to the template set for it in XAML; a non-SearchStates item, or
    /// any state not listed, falls back to NotStartedTemplate.
    /// </summary>
    public class PreviewTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NotStartedTemplate { get; set; }
        public DataTemplate SearchingTemplate { get; set; }
        public DataTemplate FinishedTemplate { get; set; }
        public DataTemplate ErrorTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is SearchStates searchState)
            {
                switch (searchState)
                {
                    case SearchStates.NotStarted:
                        return NotStartedTemplate;
                    case SearchStates.Searching:
                        return SearchingTemplate;
                    case SearchStates.Finished:
                        return FinishedTemplate;
                    case SearchStates.Error:
                        return ErrorTemplate;
                }
            }

            return NotStartedTemplate;
        }
    }

    public partial class TVSeriesTags : UserControl
    {
        /// <summary>
        /// Null when the DataContext is not a MoEditableData.
        /// </summary>
        private MoEditableData? Vm => DataContext as MoEditableData;

        /// <summary>
        /// Accepts whole numbers from 1 to 100 inclusive: "0" and "101" fail, "100" passes, and
        /// non-numeric text fails because TryParse returns false.
        /// </summary>
        Predicate<string> passNumberValidation = (string f) => { return int.TryParse(f, out int result) && result > 0 && !(result > 100); };

        public TVSeriesTags()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Re-queries the data provider's media files each time it is enumerated, so proposals
        /// reflect the current library.
        /// </summary>
        private IEnumerable<MediaFile> Mediafiles => MMHolder.DataProvider.MediaFiles.Where(mf => mf.MediaType == MediaTypes.TVSeries);
        private IEnumerable<string> GetSeriesProposals()
        {
            // The series names offered are the distinct non-null ArtistToUse values of TV series
            // files.
            IEnumerable<string?> seriesProps = Mediafiles.Select(mf => mf.ArtistToUse);
            return seriesProps.NotNull().Distinct();
        }

        private IEnumerable<string> GetNetworkProposals()
        {
            var seriesProps = Mediafiles.Select(mf => mf.Video.TvNetworkName);
            return seriesProps.NotNull().Distinct();
        }

        private void SeasonCombo_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var cmb = sender as SuggestionsComboBox;

            // Rejected text rolls the season property back through DiscardChanges instead of
            // leaving an invalid value in the edit.
            if (!passNumberValidation(cmb.Text))
                ((IEditableProperty)Vm.SeasonNumber).DiscardChanges();
        }

        private void EpisodeCombo_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var cmb = sender as SuggestionsComboBox;

            if (!passNumberValidation(cmb.Text))
                ((IEditableProperty)Vm.EpisodeNumber).DiscardChanges();
        }
    }
}
