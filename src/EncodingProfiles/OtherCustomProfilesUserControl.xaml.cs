/*
 * Provides the popup content that lets the user pick a profile outside the simple list: one list
 * shows categories and another shows profiles. Choosing a category sets CurrentCategory. A press
 * followed by a release on a profile element sets SelectedProfile, which in turn updates
 * CurrentCategory and raises SelectedProfileChanged. GetNewCommandParameterConverter picks a
 * profile that matches a given category.
 */
using TormeraComponents;
using EncodingProfiles;
using BelsaTra.RSControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using ConversionSettings;
using MediaManager.Model;

namespace CytaRo.EncodingProfiles
{
    public partial class OtherCustomProfilesUserControl : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the default value is null.
        /// </summary>
        public static readonly DependencyProperty CurrentCategoryProperty = DependencyProperty.Register(
            nameof(CurrentCategory), typeof(Category), typeof(OtherCustomProfilesUserControl));

        public static readonly DependencyProperty SelectedProfileProperty = DependencyProperty.Register(
            nameof(SelectedProfile), typeof(Profile), typeof(OtherCustomProfilesUserControl), 
            new PropertyMetadata(null, (d, e) => (d as OtherCustomProfilesUserControl).OnSelectedProfileChanged(e)));
        /// <summary>
        /// Set on a press over a profile element and cleared on every release, so a release selects
        /// only when a press on a profile element came before it.
        /// </summary>
        private bool canSelectProfile;

        public Popup ParentPopup { get; set; }

        public Category CurrentCategory
        {
            get { return GetValue(CurrentCategoryProperty) as Category; }
            set { SetValue(CurrentCategoryProperty, value); }
        }

        public event EventHandler SelectedProfileChanged;

        public Profile SelectedProfile
        {
            get { return GetValue(SelectedProfileProperty) as Profile; }
            set { SetValue(SelectedProfileProperty, value); }
        }

        private void OnSelectedProfileChanged(DependencyPropertyChangedEventArgs e)
        {
            // The category is updated before the event is raised, so handlers see both values
            // already changed. A null profile clears the category.
            CurrentCategory = (e.NewValue as Profile)?.Category;
            SelectedProfileChanged?.Invoke(this, EventArgs.Empty);
        }

        public OtherCustomProfilesUserControl()
        {
            InitializeComponent();
        }

        private void GroupsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A deselection that adds no item leaves CurrentCategory as it was.
            if (e.AddedItems?.Count != 0)
            {
                CurrentCategory = e.AddedItems[0] as Category;
            }
        }

        private void Profile_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            canSelectProfile = true;
        }

        private void Profile_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (canSelectProfile)
            {
                // Each profile element's DataContext is the Profile it shows.
                SelectedProfile = (sender as FrameworkElement).DataContext as Profile;
            }

            canSelectProfile = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closes the hosting popup; when no popup has been assigned, the button does nothing.
            if (ParentPopup != null)
                ParentPopup.IsOpen = false;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The lists are scrolled only when the control becomes visible, so the current
            // selections show up when the popup opens.
            if (IsVisible)
            {
                GroupsListBox.ScrollIntoView(GroupsListBox.SelectedItem);
                ProfilesListBox.ScrollIntoView(ProfilesListBox.SelectedItem);
            }
        }
    }

    /// <summary>
    /// Expects values[0] to be a profile and values[1] to be a category. It returns the profile if
    /// it belongs to that category, and otherwise the category's first profile, or null if the
    /// category is empty. It returns null when fewer than two values arrive or either value has the
    /// wrong type.
    /// </summary>
    public class GetNewCommandParameterConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length >= 2)
            {
                if (values[0] is Profile profile)
                {
                    if (values[1] is Category category)
                    {
                        if (profile.Category == category)
                            return profile;
                        else
                            return category.Profiles.FirstOrDefault();
                    }
                }
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
