/*
 * Provides a combo box that lists a profile type's SimpleProfiles followed by a CustomProfile
 * marker item. The items are rebuilt whenever the DataContext or the visibility changes. While
 * visible, the box follows the model's selectionChanged event. Choosing the marker puts back the
 * previous profile and opens a popup of all categories. A profile picked there is inserted at the
 * top of the list if it is missing, and then selected. The selection is written to the model
 * either at once or when SaveChanges is called.
 */
using TormeraComponents;
using EncodingProfiles;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using ConversionSettings;
using TormeraComponents.Utils;

namespace CytaRo.EncodingProfiles
{
    public class ProfilesComboBox : WPFComboBox
    {
        public static readonly DependencyProperty PopupWidthProperty = DependencyProperty.Register(
            nameof(PopupWidth), typeof(double), typeof(ProfilesComboBox), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty SaveChangesImmediatelyProperty = DependencyProperty.Register(
            nameof(SaveChangesImmediately), typeof(bool), typeof(ChangeEncodingProfile), new PropertyMetadata(false));

        private Popup popup;
        private EncodingProfilesDataModel.ProfileTypeDm profileType;
        /// <summary>
        /// Guards against re-entry, because OnSelectionChanged sets SelectedItem itself and so
        /// raises the same override again.
        /// </summary>
        private bool changingSelection;

        public double PopupWidth
        {
            get { return (double)GetValue(PopupWidthProperty); }
            set { SetValue(PopupWidthProperty, value); }
        }

        public bool SaveChangesImmediately
        {
            get { return (bool)GetValue(SaveChangesImmediatelyProperty); }
            set { SetValue(SaveChangesImmediatelyProperty, value); }
        }

        public ProfilesComboBox()
        {
            DataContextChanged += (s, e) => UpdateItems();
            IsVisibleChanged += (s, e) => UpdateItems();
        }

        private void UpdateItems()
        {
            if (DataContext is EncodingProfilesDataModel.ProfileTypeDm profileTypeDm)
            {
                profileType = profileTypeDm;
                // The handler is always removed first, so repeated calls never subscribe it twice.
                // It is added back only while visible, so a hidden box ignores model changes.
                profileType.selectionChanged -= ProfileType_selectionChanged;

                if (IsVisible)
                {
                    // The converter appends the CustomProfile marker after the profiles.
                    SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(profileType.SimpleProfiles))
                        { Converter = new AddCustomProfileConverter() });

                    var selectedProfile = profileType.SelectedProfile;
                    if (selectedProfile != null)
                        SelectedItem = selectedProfile;

                    profileType.selectionChanged += ProfileType_selectionChanged;
                }
            }
        }

        private void ProfileType_selectionChanged(Profile selectedProfile)
        {
            // Profiles outside SimpleProfiles are ignored. Setting the selection may need to be
            // moved onto the UI dispatcher first.
            if (profileType.SimpleProfiles.Contains(selectedProfile))
            {
                UIDispatcher.BeginInvokeIfNecessary(() =>
                {
                    SelectedItem = selectedProfile;
                });
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            // When hidden, or during this method's own reverts, nothing is checked or saved. The
            // nested change still updates SelectedItem, and the outer call's finally block then
            // saves the final value.
            if (!IsVisible || changingSelection)
                return;

            changingSelection = true;

            try
            {
                // Closes a popup left open from an earlier opening; this also closes it after a
                // profile is picked in it.
                if (popup != null)
                    popup.IsOpen = false;

                if (SelectedItem is CustomProfile)
                {
                    // Goes back to the previously selected profile, or to null if none was
                    // removed, so the marker never remains selected.
                    SelectedItem = e.RemovedItems.OfType<Profile>().FirstOrDefault();

                    CreatePopup();
                }
                else if (!profileType.CanSelectProfile(SelectedItem as Profile))
                {
                    // A profile that the model refuses is replaced by the previous selection in
                    // the same way.
                    SelectedItem = e.RemovedItems.OfType<Profile>().FirstOrDefault();
                }
            }
            finally
            {
                changingSelection = false;

                // Runs after reverts as well, so the saved value is always the one left selected.
                if (SaveChangesImmediately)
                    SaveChanges();
            }
        }

        private void CreatePopup()
        {
            // A new control is built each time, with the profile type as its DataContext.
            OtherCustomProfilesUserControl otherContent = new OtherCustomProfilesUserControl()
            {
                DataContext = profileType
            };

            // The initial profile is assigned before the handler below is attached, so it does not
            // trigger that handler.
            otherContent.SelectedProfile = SelectedItem as Profile;
            otherContent.SelectedProfileChanged += (s, e) =>
            {
                if (!((CollectionView)Items).Contains(otherContent.SelectedProfile))
                {
                    // A profile that is not yet in the items gets IsVisible set to false and is
                    // inserted at index 0 of the converter's collection.
                    otherContent.SelectedProfile.IsVisible = false;

                    ((ItemsSource as ObservableCollection<object>)).Insert(0, otherContent.SelectedProfile);
                }

                // This runs OnSelectionChanged again, which closes the popup and saves if saving
                // is immediate.
                SelectedItem = otherContent.SelectedProfile;
            };

            // The categories of all groups are flattened into one list that is grouped by its
            // Group property.
            otherContent.GroupsListBox.ItemsSource = CreateCategoriesView(profileType.Groups);
            otherContent.GroupsListBox.SelectedItem = (SelectedItem as Profile)?.Category;

            double popupWidth = PopupWidth;
            // The popup is 1.5 times PopupWidth; for example, 200 gives 300.
            popupWidth += popupWidth / 2;

            popup = new WPFPopup()
            {
                Content = otherContent,
                PlacementTarget = this,
                Width = popupWidth
            };

            otherContent.ParentPopup = popup;

            // Opening is deferred through DelayHelper.Delay(10, ...). StaysOpen is set false only
            // once the popup is open, so a later outside click closes it.
            DelayHelper.Delay(10, () =>
            {
                popup.IsOpen = true;
                popup.StaysOpen = false;
            });
        }

        private ListCollectionView CreateCategoriesView(IList<Group> groups)
        {
            // Each category appears once for each group that contains it.
            ListCollectionView view = new ListCollectionView(groups.SelectMany(g => g.Categories).ToList());

            view.GroupDescriptions.Add(new PropertyGroupDescription("Group"));

            return view;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            const double MAX_HEIGHT = 500;

            if (Template?.FindName("DropDownBorder", this) is FrameworkElement dropDownBorder)
            {
                // Makes the drop-down exactly as wide as the combo box.
                dropDownBorder.SetBinding(WidthProperty, new Binding(nameof(ActualWidth)) { Source = this });

                // Caps the drop-down's container at 500 in height.
                if (dropDownBorder.Parent is FrameworkElement p)
                    p.MaxHeight = MAX_HEIGHT;
            }
        }

        public void SaveChanges()
        {
            // Writes null if the selected item is not a Profile.
            profileType.SelectedProfile = SelectedItem as Profile;
        }

        /// <summary>
        /// An empty marker type: only its type matters, and it is recognized in OnSelectionChanged.
        /// </summary>
        public class CustomProfile
        {

        }

        class AddCustomProfileConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value == null)
                    return null;

                // The result is an ObservableCollection, so CreatePopup can insert profiles into
                // it. The marker is added after the list items, so it comes last.
                return new ObservableCollection<object>(value as List<Profile>)
                {
                    new CustomProfile()
                };
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }
    }
}
