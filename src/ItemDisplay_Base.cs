/*
 * Base user control for item displays that adds a Ctrl+S shortcut to save the current item's tags
 * and a picture click handler that opens the cover dialog.
 */
using SolneTor;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
    public class ItemDisplay_Base : UserControl
    {
        public ItemDisplay_Base()
        {
            this.KeyDown += ItemDisplay_Base_KeyDown;
        }

        private void ItemDisplay_Base_KeyDown(object sender, KeyEventArgs e)
        {
            ManagedInterfaces.IMusicOrganizerManaged moManagedIf = MOP.MoTabHolder.MusicOrganizerManaged;
            if (moManagedIf != null)
            {
                // A bitmask test, so Ctrl+S also fires with Shift or Alt held.
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    switch (e.Key)
                    {
                        case Key.S:
                            if (GlobalItemDisplayDataModel.Instance.CurrentDisplayItem.HasModifiedTags)
                                moManagedIf.onTagsMenuAction(ManagedInterfaces.TagsMenuActions.SaveTagsToCurrentAudioItem, null);
                            break;
                    }
                }
            }
        }

        protected void primaryPicture_Click(object sender, RoutedEventArgs e)
        {
            ItemDisplayData itemDisplayData = this.DataContext as ItemDisplayData;
            // The dialog opens modally only when the DataContext is ItemDisplayData, and that data
            // is not passed to it.
            if (itemDisplayData != null)
            {
                CoverDialog coverWindow = new CoverDialog();
                coverWindow.ShowDialog();
            }
        }

    }
}
