/*
 * Builds the command menu for media-database items in the item display. The constructor binds the
 * menu to the mini player view model and drops the play/stop entry. It switches edit and delete to
 * the media-database command type and inserts two entries right after edit. Both run the same
 * toggle-video-mode command, and their visibility conditions differ only in IsVideoMode versus its
 * negation. OnFilterRelatedItems replaces display data with its files when there are any.
 */
using CytaRo.Converters;
using CytaRo.MediaManager;
using SolneTor;
using MediaManager;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.ItemDisplay
{
    public class CommandMenuItemDisplayMop : CommandMenuTracks
    {
        public CommandMenuItemDisplayMop()
        {
            this.DataContext = MoManager.Instance.MiniPlayerVm;
            this.Items.Remove(playStopCommandMenuItem);

            EditItem.CommandType = CommandTypes.EditMediadb;
            DeleteItem.CommandType = CommandTypes.EditMediadb;

            CommandMenuItem toggleMediaTypeCommandMenuItem = new CommandMenuItem
            {
                CommandType = CommandTypes.ItemDisplay,
                Header = GUIUtils.GetStringResource("cmf_TagMode"),
                Icon = GUIUtils.GetResource("ic_pathGeometry_tag"),
                Command = GlobalItemDisplayDataModel.Instance.ToggleVideoModeCommand
            };
            // Setting this entry's own data context makes the source-less IsVideo and
            // IsPlayingOrPaused bindings below read from CurrentDisplayItem rather than from the
            // mini player view model set on the menu.
            toggleMediaTypeCommandMenuItem.SetBinding(DataContextProperty, new Binding("CurrentDisplayItem") { Source = GlobalItemDisplayDataModel.Instance });

            // The AND converter combines four conditions: the item is video, it is playing or
            // paused, video mode is on, and the global player is in item display.
            MultiBinding toggleMediaTypeCommandMenuItemVisibility = new MultiBinding() { Converter = new BooleanAndOperatorMultiConverter() };
            toggleMediaTypeCommandMenuItemVisibility.Bindings.Add(new Binding("IsVideo"));
            toggleMediaTypeCommandMenuItemVisibility.Bindings.Add(new Binding("IsPlayingOrPaused"));
            toggleMediaTypeCommandMenuItemVisibility.Bindings.Add(new Binding("IsVideoMode") { Source = GlobalItemDisplayDataModel.Instance });
            toggleMediaTypeCommandMenuItemVisibility.Bindings.Add(new Binding("IsItemDisplay") { Source = GlobalPlayer.GlobalPlayerControlsDataModel.Instance });
            toggleMediaTypeCommandMenuItem.SetBinding(CommandMenuItem.IsItemVisibleProperty, toggleMediaTypeCommandMenuItemVisibility);

            // Both inserts use this index. If EditItem were absent, IndexOf gives -1 and the
            // entries would land at positions 0 and 1.
            int editMediadbIndex = this.Items.IndexOf(EditItem);
            this.Items.Insert(editMediadbIndex + 1, toggleMediaTypeCommandMenuItem);


            // Same command as the tag-mode entry, with its own header, icon and visibility rule.
            CommandMenuItem toggleVideoMode = new CommandMenuItem()
            {
                CommandType = CommandTypes.ItemDisplay,
                Header = GUIUtils.GetStringResource("cmf_VideoMode"),
                Icon = GUIUtils.GetResource("ic_pathGeometry_video_player"),
                Command = GlobalItemDisplayDataModel.Instance.ToggleVideoModeCommand
            };
            toggleVideoMode.SetBinding(DataContextProperty, new Binding("CurrentDisplayItem") { Source = GlobalItemDisplayDataModel.Instance });

            // Reuses the variable for a fresh MultiBinding; the first entry keeps the one already
            // applied to it.
            toggleMediaTypeCommandMenuItemVisibility = new MultiBinding() { Converter = new BooleanAndOperatorMultiConverter() };
            toggleMediaTypeCommandMenuItemVisibility.Bindings.Add(new Binding("IsVideo"));
            toggleMediaTypeCommandMenuItemVisibility.Bindings.Add(new Binding("IsPlayingOrPaused"));
            // Negated, so this entry shows while video mode is off, which is the opposite of the
            // tag-mode entry.
            toggleMediaTypeCommandMenuItemVisibility.Bindings.Add(new Binding("IsVideoMode") { Source = GlobalItemDisplayDataModel.Instance, Converter = new BoolNegationConverter() });
            toggleMediaTypeCommandMenuItemVisibility.Bindings.Add(new Binding("IsItemDisplay") { Source = GlobalPlayer.GlobalPlayerControlsDataModel.Instance });
            toggleVideoMode.SetBinding(CommandMenuItem.IsItemVisibleProperty, toggleMediaTypeCommandMenuItemVisibility);
            // The index was taken before the first insert, so +2 places this entry directly after
            // the tag-mode entry.
            this.Items.Insert(editMediadbIndex + 2, toggleVideoMode);
        }

        protected override List<object> OnFilterRelatedItems(List<object> items)
        {
            // Flattens the Files of every MoItemDisplayData in the list and ignores other kinds.
            // For example, two display items with 3 and 2 files give 5 related items.
            List<object> files = items.OfType<MoItemDisplayData>().SelectMany(i => i.Files).ToList<object>();
            if (files.Count > 0)
            {
                // Returned directly, without passing through the base filter.
                return files;
            }
            // When there are no files, including when no MoItemDisplayData was present, the
            // original list goes to the base filter.
            return base.OnFilterRelatedItems(items);
        }
    }
}
