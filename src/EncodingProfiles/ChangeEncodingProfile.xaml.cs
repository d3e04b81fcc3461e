/*
 * Runs a modal dialog where the user chooses between converting video and keeping the original
 * format, and opens popup menus for meta-profiles, audio profiles and video profiles, all working
 * on the shared EncodingProfilesDataModel instance. Each menu button opens its popup on mouse
 * press with StaysOpen set to true, then sets it to false on release, so the popup survives that
 * click and closes on the next click outside it. Closing a menu unchecks its toggle button. The
 * audio and video menus are built once and reused, while the meta menu is dropped on close. On OK
 * the radio choice is written back to the model and videoCombo commits its selected profile before
 * the dialog closes.
 */
using TormeraComponents;
using BelsaTra.RSControls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace CytaRo.EncodingProfiles
{
    public partial class ChangeEncodingProfile : WPFDialog
    {
        /// <summary>
        /// Set by every constructor to the newest dialog; nothing in this class clears it.
        /// </summary>
        public static ChangeEncodingProfile LastInstance { get; set; }

        // The profile and meta-profile menus of the left-out root ChangeEncodingProfile: created on
        // first use and kept, so each one keeps its group state between openings.
        MetaProfilesMenu metaMenu;
        EncodingProfilesMenu profilesMenuAudio;
        EncodingProfilesMenu profilesMenuVideo;
        Dictionary<String, bool> stateOfProfileGroupsAudio;
        Dictionary<String, bool> stateOfProfileGroupsVideo;
        /// <summary>
        /// Records which profile menu was opened last, because both menus share one Closed handler
        /// that reads this to decide which toggle button to uncheck.
        /// </summary>
        bool isAudio = false;
        /// <summary>
        /// Same object as DataContext; the profile-menu and save handlers do nothing when it is
        /// null.
        /// </summary>
        EncodingProfilesDataModel dataModel = null;

        /// <summary>
        /// When allowOriginalFormat is false the mode panel is hidden, but the radio buttons are
        /// still set from the model, so OnOk writes back the unchanged flag.
        /// </summary>
        public ChangeEncodingProfile(bool allowOriginalFormat)
        {
            InitializeComponent();

            // attach event handler (not attached in XAML because the behaviour shall not depend on internal logic
            buttonMetaProfiles.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(buttonMetaProfiles_PreviewMouseLeftButtonDown);
            buttonMetaProfiles.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(buttonMetaProfiles_PreviewMouseLeftButtonUp);
            buttonAudioProfiles.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(buttonAudioProfiles_PreviewMouseLeftButtonDown);
            buttonAudioProfiles.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(buttonAudioProfiles_PreviewMouseLeftButtonUp);
            buttonVideoProfiles.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(buttonVideoProfiles_PreviewMouseLeftButtonDown);
            buttonVideoProfiles.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(buttonVideoProfiles_PreviewMouseLeftButtonUp);
            buttonSaveMetaProfiles.Click += new RoutedEventHandler(buttonSaveMetaProfiles_Click);

            DataContext = EncodingProfilesDataModel.Instance;
            dataModel = EncodingProfilesDataModel.Instance;

            LastInstance = this;

            // Exactly one radio button is checked here, matching the model's current flag.
            if (EncodingProfilesDataModel.Instance.EnableConvertVideo)
                radioBtnEnableConvert.IsChecked = true;
            else
                radioBtnKeepOriginal.IsChecked = true;

            if (!allowOriginalFormat)
                conversionModePanel.Visibility = Visibility.Collapsed;
        }

        protected override void OnOk()
        {
            // A null IsChecked counts as false, which turns conversion off.
            EncodingProfilesDataModel.Instance.EnableConvertVideo = radioBtnEnableConvert.IsChecked ?? false;

            // Commits the combo's selected item into the data model; this matters when the combo
            // does not save changes immediately.
            videoCombo.SaveChanges();

            base.OnOk();
        }

        /// <summary>
        /// Blocks until the dialog closes.
        /// </summary>
        public static void SelectVideoProfile(bool allowOriginalFormat, Window parentWindow = null)
        {
            ChangeEncodingProfile window = new ChangeEncodingProfile(allowOriginalFormat);

            // A null or not-yet-loaded parent both make the condition false, so the application's
            // main window becomes the owner.
            window.Owner = parentWindow?.IsLoaded == true ? parentWindow : Application.Current.MainWindow;

            window.ShowDialog();
        }

        /// <summary>
        /// Opens the dialog with both conversion modes offered, owned by the given window.
        /// </summary>
        public static void OpenDialog(Window parentWindow = null)
        {
            SelectVideoProfile(true, parentWindow);
        }

        private void WPFDialog_LeftButtonClick(object sender, EventArgs e)
        {
            // Routes the help command from the clicked button, so the help target depends on that
            // button's context.
            ApplicationCommands.Help.Execute(null, sender as System.Windows.Controls.Button);
        }

        private void metaMenu_Closed(Object sender, EventArgs e)
        {
            buttonMetaProfiles.IsChecked = false;
            // Dropping the reference makes the next press build a new MetaProfilesMenu.
            metaMenu = null;
        }

        private void buttonMetaProfiles_PreviewMouseLeftButtonUp(Object sender, MouseButtonEventArgs e)
        {
            buttonMetaProfiles.ReleaseMouseCapture();

            // StaysOpen goes false only after release, so the same click that opened the menu does
            // not close it again.
            if (metaMenu != null) metaMenu.StaysOpen = false;
        }

        private void buttonMetaProfiles_PreviewMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            if (metaMenu == null)
            {
                metaMenu = new MetaProfilesMenu();
                metaMenu.PlacementTarget = buttonMetaProfiles;
                metaMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                metaMenu.Closed += new EventHandler(metaMenu_Closed);
            }

            // The width is reapplied on every opening so the menu matches the button's current
            // size.
            metaMenu.Width = buttonMetaProfiles.ActualWidth;
            metaMenu.StaysOpen = true;

            metaMenu.OpenMetaProfilesMenu();
            buttonMetaProfiles.IsChecked = true;
            // Handling the press stops the toggle button from flipping IsChecked itself.
            e.Handled = true;
        }

        /// <summary>
        /// When a menu closes because the user pressed the other profile button, the pointer is
        /// over that button, so its menu is opened directly. A single click therefore switches
        /// between the audio and video menus. The synthesized event args have no RoutedEvent, which
        /// the opening handler checks before setting Handled.
        /// </summary>
        private void profilesMenu_Closed(Object sender, EventArgs e)
        {
            if (isAudio)
            {
                buttonAudioProfiles.IsChecked = false;

                if (buttonVideoProfiles.IsMouseDirectlyOver)
                {
                    buttonVideoProfiles_PreviewMouseLeftButtonDown(buttonVideoProfiles,
                         new MouseButtonEventArgs(Mouse.PrimaryDevice,
                                                     (int)System.DateTime.Now.TimeOfDay.Ticks,
                                                     MouseButton.Left));
                }
            }
            else
            {
                buttonVideoProfiles.IsChecked = false;

                if (buttonAudioProfiles.IsMouseDirectlyOver)
                {
                    buttonAudioProfiles_PreviewMouseLeftButtonDown(buttonAudioProfiles,
                         new MouseButtonEventArgs(Mouse.PrimaryDevice,
                                                     (int)System.DateTime.Now.TimeOfDay.Ticks,
                                                     MouseButton.Left));
                }
            }
        }

        /// <summary>
        /// Does nothing but set Handled when no data model is set.
        /// </summary>
        private void buttonVideoProfiles_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (dataModel != null)
            {
                buttonVideoProfiles.IsChecked = true;

                if (profilesMenuVideo != null)
                {
                    // The reused menu's current group state is saved before it is reapplied. On
                    // the very first opening the saved state is still null and is passed on as
                    // null.
                    stateOfProfileGroupsVideo = profilesMenuVideo.stateOfGroups;
                }

                if (profilesMenuVideo == null)
                {
                    profilesMenuVideo = new EncodingProfilesMenu();
                    profilesMenuVideo.Closed += new EventHandler(profilesMenu_Closed);
                    profilesMenuVideo.setDataModel(dataModel);
                    profilesMenuVideo.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                }

                profilesMenuVideo.PlacementTarget = buttonVideoProfiles;
                profilesMenuVideo.StaysOpen = true;

                profilesMenuVideo.SetStateOfGroups(stateOfProfileGroupsVideo);

                // The argument is false for the video menu and true for the audio menu.
                profilesMenuVideo.OpenEncodingProfilesMenu(false);

                // This is set after opening, so the Closed handler later unchecks the video
                // button.
                isAudio = false;
            }

            // RoutedEvent is null only for the synthesized args from profilesMenu_Closed.
            if (e.RoutedEvent != null)
            {
                e.Handled = true;
            }
        }

        private void buttonVideoProfiles_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            buttonVideoProfiles.ReleaseMouseCapture();

            if (profilesMenuVideo != null) profilesMenuVideo.StaysOpen = false;
        }

        private void buttonAudioProfiles_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (dataModel != null)
            {
                buttonAudioProfiles.IsChecked = true;

                if (profilesMenuAudio != null)
                {
                    // This mirrors the video path: the reused menu's group state is kept and
                    // reapplied, and is null on first use.
                    stateOfProfileGroupsAudio = profilesMenuAudio.stateOfGroups;
                }

                if (profilesMenuAudio == null)
                {
                    profilesMenuAudio = new EncodingProfilesMenu();
                    profilesMenuAudio.Closed += new EventHandler(profilesMenu_Closed);
                    profilesMenuAudio.setDataModel(dataModel);
                    profilesMenuAudio.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                }

                profilesMenuAudio.PlacementTarget = buttonAudioProfiles;
                profilesMenuAudio.SetStateOfGroups(stateOfProfileGroupsAudio);
                profilesMenuAudio.StaysOpen = true;

                profilesMenuAudio.OpenEncodingProfilesMenu(true);
                profilesMenuAudio.ReleaseMouseCapture(); // just to be sure
                // Lets the shared Closed handler uncheck the audio button and watch the video
                // button.
                isAudio = true;
            }

            if (e.RoutedEvent != null)
            {
                e.Handled = true;
            }
        }

        private void buttonAudioProfiles_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            buttonAudioProfiles.ReleaseMouseCapture();

            if (profilesMenuAudio != null) profilesMenuAudio.StaysOpen = false;
        }

        private void buttonSaveMetaProfiles_Click(object sender, RoutedEventArgs e)
        {
            // The false argument is passed through unchanged to the data model's save of the
            // temporary meta-profile.
            if (dataModel != null) dataModel.saveCurrentTempMetaProfile(false);
        }
    }
}
