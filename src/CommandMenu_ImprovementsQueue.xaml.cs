/*
 * Serves as the command menu for improvement-queue jobs and mixes in the track menu's commands, so
 * one menu can act on a job and on its target media file. GetSecondaryItem turns a job parent into
 * its target's MediaFileVm and records the pair. GetPrimaryItem uses that record to turn a media
 * file back into its job. The record is cleared each time the menu loads. The click handlers open
 * the single-file editor on a job's source file, open a cloud job in the browser, or show a job's
 * session folder in Explorer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TormeraBase;
using CytaRo.MediaManager;
using ImproveFiles;
using ImproveFiles.VideoImprover;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Threading;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo;

public partial class CommandMenu_ImprovementsQueue : CommandMenu, IMixedCommandMenu<CommandMenuTracks>
{
    /// <summary>
    /// The second menu's data context is the music tab view model of the shared manager instance.
    /// </summary>
    public CommandMenuTracks SecondMenu { get; } = new() { DataContext = MoManager.Instance.MusicTabVm };

    public CommandMenu_ImprovementsQueue()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Only GetSecondaryItem fills this map, so a media file that never passed through it maps back
    /// to null.
    /// </summary>
    private readonly Dictionary<MediaFileVm, ImprovementJobParent> map = new();

    public bool ShowResumeItemAlways
    {
        // The property is write-only: true gives the resume item the ResumeAlways filter, and
        // false gives it the Resume filter.
        set => ResumeItem.ItemFilter = value ? QueueFilters.ResumeAlways : QueueFilters.Resume;
    }

    public void OnInitialize()
    {
        this.CloneAndInsertItem(RemoveFromQueueItem, SecondMenu.DeleteItem);
    }

    object IMixedCommandMenu<CommandMenuTracks>.GetPrimaryItem(object secondaryItem)
    {
        if (secondaryItem is MediaFileVm mediaFileVm && map.TryGetValue(mediaFileVm, out ImprovementJobParent parent))
        {
            return parent;
        }
        return null;
    }

    object IMixedCommandMenu<CommandMenuTracks>.GetSecondaryItem(object primaryItem)
    {
        if (primaryItem is ImprovementJobParent parent && parent.Target.MediaFile is MediaFileVm mediaFile)
        {
            map[mediaFile] = parent;
            return mediaFile;
        }

        return null;
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();
        // Dropping the pairs from the previous showing keeps old jobs from being returned.
        map.Clear();
    }

    private void SfeBtn_Click(object sender, RoutedEventArgs e)
    {
        if (sender is CommandMenuItem cmi)
        {
            // Only the first related job parent counts, and the handler uses that job's Source
            // file rather than the Target file used by the mapping.
            MediaFileVm file = cmi.RelatedItems.OfType<ImprovementJobParent>().Select(p => p.Source).FirstOrDefault()?.MediaFile;
            if (file != null)
            {
                if (cmi.CommandMenu?.Target is ListBoxItem item)
                {
                    // The list row the menu was opened on is selected before the editor opens.
                    PlayListForListBoxOrTreeView.SelectItem(item);
                }
                CommandsCenterBase.OpenSingleFileEditor(ItemDisplayFactory.New(file));
            }
        }
    }

    /// <summary>
    /// Uses the first child job's improver, and acts only when that improver is a video improver
    /// with a cloud improver; a null anywhere along the chain means nothing happens.
    /// </summary>
    private void WatchCloudJobInBrowser_Click(object sender, RoutedEventArgs e)
    {
        (((sender as CommandMenuItem)?.FirstRelatedItem as ImprovementJobParent)?.Children.FirstOrDefault()
            ?.Improver as VideoImproverBase)?.CloudImprover?.WatchInBrowser();
    }

    private void OpenSessionFolder_Click(object sender, RoutedEventArgs e)
    {
        // The path is null when the menu item has no job parent or the job has no session folder,
        // and then Explorer is not started.
        string sessionFolder = ((sender as CommandMenuItem)?.FirstRelatedItem as ImprovementJobParent)?.SessionFolder;
        if (sessionFolder != null)
        {
            System.Diagnostics.Process.Start("explorer.exe", sessionFolder);
        }
    }
}
