/*
 * Gathers the file view models carried by a drag-and-drop payload and exposes them as view models,
 * entities or media-only subsets. All lookups run through one lazy recursive walker that unwraps
 * single files, typed collections, file providers and overview items, and drops repeats through a
 * set shared by the recursion. Further helpers put real file paths on an outgoing data object,
 * classify drag sources, expand dropped folders into files and show the format-mismatch dialog.
 */
using TormeraComponents.TaskDialogs;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TaskDialogCommonButtons = TaskDialogInterop.TaskDialogCommonButtons;
using CytaRo.ItemDisplay;
using ManagedInterfaces;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.TabPlaylists;
using MediaManager.ViewModel;
using Music;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;

namespace CytaRo.MediaManager
{
    public static class DragDropHelper
    {
        public static IEnumerable<MediaFile> GetMediaFiles(DragDropManager.DropInfo dropInfo)
        {
            return GetFiles(dropInfo).OfType<MediaFile>();
        }

        public static IEnumerable<FileBase> GetFiles(DragDropManager.DropInfo dropInfo)
        {
            return GetFileVms(dropInfo).Select(f => f.Entity);
        }


        public static IEnumerable<MediaFileVm> GetMediaFileVms(this DragDropManager.DropInfo dropInfo)
        {
            return GetFileVms(dropInfo).OfType<MediaFileVm>();
        }

        public static IEnumerable<FileVm> GetFileVms(DragDropManager.DropInfo dropInfo)
        {
            return GetFileVms(dropInfo.Data);
        }

        /// <summary>
        /// The set is created once per call and captured by the lazy walker, so enumerating the
        /// returned sequence a second time finds every file already added and yields nothing from
        /// the deduplicating branches.
        /// </summary>
        public static IEnumerable<FileVm> GetFileVms(object? item)
        {
            return GetFileVms(item, new HashSet<FileVm>());
        }

        /// <summary>
        /// Branches are tried top to bottom and only the first matching one handles the item, so an
        /// object that is both an IEnumerable&lt;FileVm&gt; and an IFilesProvider is read through
        /// the collection branch.
        /// </summary>
        private static IEnumerable<FileVm> GetFileVms(object? item, HashSet<FileVm> seenFiles)
        {
            // The seenFiles.Add call is part of the test, so a FileVm already in the set skips
            // this branch and is checked against the later ones instead of being yielded again.
            if (item is FileVm fileVm && seenFiles.Add(fileVm))
            {
                yield return fileVm;
            }
            else if (item is IEnumerable<FileVm> filesEnum)
            {
                // Where(seenFiles.Add) records each file as it passes and drops repeats, so [a, b,
                // a] yields a, then b.
                foreach (FileVm file in filesEnum.Where(seenFiles.Add))
                {
                    yield return file;
                }
            }
            else if (item is IFilesProvider filesProvider)
            {
                foreach (FileVm file in filesProvider.Files.Where(seenFiles.Add))
                {
                    yield return file;
                }
            }
            else if (item is IEnumerable<IFilesProvider> fps)
            {
                foreach (FileVm file in fps.SelectMany(p => p.Files).Where(seenFiles.Add))
                {
                    yield return file;
                }
            }
            else if (item is OverviewItem overviewItem)
            {
                // Recurses into the item's Source with the same set, so files already yielded
                // elsewhere in the payload are not repeated.
                foreach (FileVm file in GetFileVms(overviewItem.Source, seenFiles))
                {
                    yield return file;
                }
            }
            else if (item is IEnumerable items)
            {
                // Fallback for untyped collections: each element is walked on its own, and
                // elements that match no branch, such as the characters of a string, contribute
                // nothing.
                foreach (FileVm file in items.OfType<object>().SelectMany(o => GetFileVms(o, seenFiles)))
                {
                    yield return file;
                }
            }
        }

        /// <summary>
        /// Only files whose FileInfo is an IRealFileInfo are exported, as a FileDrop list of their
        /// paths; when none qualify the data object is left untouched, because the Length check is
        /// the only real gate in the condition.
        /// </summary>
        public static void StartDragToExplorer(object? item, IDataObject d)
        {
            if (GetFileVms(item) is { } options &&
                options.Where(f => f.Entity.FileInfo is IRealFileInfo).ToArray() is { } validFiles &&
                validFiles.Select(f => f.Entity.Path).ToArray() is { } files &&
                files.Length > 0)
            {
                d.SetData(DataFormats.FileDrop, files);
            }
        }

        /// <summary>
        /// True only when the drag started on a FrameworkElement whose DataContext is a
        /// MiniPlayerVm with a non-null CurrentWrapper; any other source gives false.
        /// </summary>
        public static bool IsSourceFromPlaylist(DragDropManager.DropInfo d)
        {
            if ((d.DragInfo.VisualSource as FrameworkElement)?.DataContext is MiniPlayerVm miniPlayerVm)
            {
                if (miniPlayerVm.CurrentWrapper is not null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts a single media view model, a provider holding at least one, or an overview item
        /// whose source resolves to one; plain collections and other types give false.
        /// </summary>
        public static bool IsMediaFile(object? sourceItem)
        {
            if (sourceItem is MediaFileVm)
            {
                return true;
            }
            else if (sourceItem is IFilesProvider sourceFilesProvider && sourceFilesProvider.Files.OfType<MediaFileVm>().Any())
            {
                return true;
            }
            else if (sourceItem is OverviewItem overviewItem)
            {
                return GetFileVms(overviewItem.Source).OfType<MediaFileVm>().Any();
            }
            return false;
        }

        /// <summary>
        /// An existing directory contributes every file below it at any depth, an existing file
        /// contributes itself, and a path that is neither is dropped; input order is kept and
        /// repeats are not removed.
        /// </summary>
        public static List<string> ExpandDropFolders(IEnumerable<string> inputList)
        {
            string[] asArray = inputList.ToArrayIfNeeded();
            List<string> addFiles = new List<string>();
            for (int index = 0; index < asArray.Length; ++index)
            {
                try
                {
                    if (Directory.Exists(asArray[index]))
                    {
                        // add subfolders
                        addFiles.AddRange(Directory.GetFiles(asArray[index], "*", SearchOption.AllDirectories));
                    }
                    else if (File.Exists(asArray[index]))
                        addFiles.Add(asArray[index]);
                }
                catch (Exception ex)
                {
                    // A failure on one entry is logged and skipped, so the remaining entries are
                    // still scanned.
                    LogHelper.Info("Scanning problem with " + asArray[index], ex);
                }

            }
            return addFiles;
        }

        public class Dialogs
        {
            /// <summary>
            /// Shows an OK-only error dialog; filesCount fills the format string that isAudioFolder
            /// selects.
            /// </summary>
            public static void FormatMismatchDialog(int filesCount, bool isAudioFolder)
            {
                TaskDialogOptions options = TaskDialogOptions.Default;
                options.Title = BelsaTra.Utils.GUIUtils.GetStringResource("DragDrop_IncompatibleFilesDropped");
                options.CommonButtons = TaskDialogCommonButtons.Ok;
                options.MainIcon = TaskDialogIcon.ShieldError;
                options.MainInstruction = String.Format(AudioOrVideoStringFormat(isAudioFolder), filesCount);
                TaskDialog.Show(options);
            }

            /// <summary>
            /// true selects the video-in-audio message and false the audio-in-video one.
            /// </summary>
            private static string AudioOrVideoStringFormat(bool type)
            {
                if (!type)
                {
                    return BelsaTra.Utils.GUIUtils.GetStringResource("DragDrop_IncompatibleFilesDropped_AudioInVideo_StringFormat");
                }
                else
                {
                    return BelsaTra.Utils.GUIUtils.GetStringResource("DragDrop_IncompatibleFilesDropped_VideoInAudio_StringFormat");
                }
            }
        }

    }
}
