/*
 * Toolbar of tag-editing buttons whose handlers each forward one TagsMenuActions value to the
 * shared music organizer interface. The actions are: save or reset tags for the current item or
 * for all items, fetch tags from the internet, or finish editing. Every handler does nothing while
 * that interface is null.
 */
using SolneTor;
using ManagedInterfaces;
using MOP;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class ItemDisplay_EditButtonsToolbar : UserControl
    {
        public ItemDisplay_EditButtonsToolbar()
        {
            // The DataContext is set before InitializeComponent so XAML bindings resolve against
            // the shared model from the start.
            this.DataContext = GlobalItemDisplayDataModel.Instance;
            InitializeComponent();
        }

        private void onSaveCurrentTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            if (MoTabHolder.MusicOrganizerManaged != null)
                MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(TagsMenuActions.SaveTagsToCurrentAudioItem, null);
        }

        private void onSaveAllTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            if(MoTabHolder.MusicOrganizerManaged != null)
                MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(TagsMenuActions.SaveTagsToAllAudioItems, null);
        }

        private void onResetCurrentTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            if (MoTabHolder.MusicOrganizerManaged != null)
                MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(TagsMenuActions.ResetTagsOfCurrentAudioItem, null);
        }

        private void onResetAllTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            if (MoTabHolder.MusicOrganizerManaged != null)
                MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(TagsMenuActions.ResetTagsOfAllAudioItems, null);
        }

        private void onTagsFromInternetCommand_Click(object sender, RoutedEventArgs e)
        {
            if (MoTabHolder.MusicOrganizerManaged != null)
                MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(TagsMenuActions.TagsFromInternet, null);
        }

        private void onFinishEditingCommand_Click(object sender, RoutedEventArgs e)
        {
            // Finishing sends the same SwitchToEditMode action that the edit-tags button sends to
            // enter edit mode.
            if (MoTabHolder.MusicOrganizerManaged != null)
                MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(TagsMenuActions.SwitchToEditMode, null);
        }
    }
}
