/*
 * Opens folder pickers for a device and returns the chosen folder, a folder relative to a base
 * folder, or null when the user cancels or an error occurs. LocalPC, MediaDisk and LocalFolder
 * devices go through one shared static picker, while NetworkShare and FTP devices use a
 * BrowseFolderDialog that reads the device's IO. The static baseFolder field is the state that
 * ties the picker to its FolderChanging handler: GetSubFolderPC sets it before showing the picker
 * so navigation stays inside that folder, and GetFolderPC clears it so navigation is unrestricted.
 * Because the picker and the field are shared, each call depends on the field being set just
 * before its own ShowDialog.
 */
using System;
using System.Windows.Forms;
using MediaManager;
using MediaManager.Model;
using BelsaTra.Utils;
using System.IO;
using CytaRo.Common;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace CytaRo.MediaManager.DeviceConfig
{
    internal static class FolderBrowserHelper
    {
        /// <summary>
        /// Starting location for the picker when no usable folder is known: an empty current
        /// folder, or an exception while resolving one.
        /// </summary>
        private const string myPcGuid = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
        /// <summary>
        /// A single picker instance, created once in the static constructor, so the FolderChanging
        /// handler is attached only once and every local browse reuses it.
        /// </summary>
        private static readonly FileFolderDialog fileFolderDialog;
        /// <summary>
        /// When non-null, Dialog_FolderChanging cancels any navigation to a path that does not
        /// start with this value; it stays set after GetSubFolderPC returns until the next
        /// GetFolderPC or GetSubFolderPC call replaces it.
        /// </summary>
        private static string baseFolder;

        static FolderBrowserHelper()
        {
            fileFolderDialog = new FileFolderDialog { IsFolderPicker = true };
            fileFolderDialog.Dialog.FolderChanging += Dialog_FolderChanging;
        }

        private static void Dialog_FolderChanging(object sender, CommonFileDialogFolderChangeEventArgs e)
        {
            if (baseFolder != null)
            {
                // Case-insensitive prefix test; for example, with base "D:\Media", moving to
                // "D:\Media\Pop" is allowed and moving to "C:\" is cancelled.
                if (!e.Folder.StartsWith(baseFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>Gets a folder.</summary>
        /// <param name="device">The device.</param>
        /// <param name="currentFolder">The current folder.</param>
        /// <returns>If null then the directory picker is cancelled.</returns>
        public static string GetFolder(Device device, string currentFolder)
        {
            try
            {
                var io = device.IO;
                // LocalPC and MediaDisk return a full path; LocalFolder returns a path relative to
                // the device's local root, as produced by GetSubFolderPC.
                switch (device.Type)
                {
                    case DeviceTypes.LocalPC:
                    case DeviceTypes.MediaDisk:
                        return GetFolderPC(currentFolder);
                    case DeviceTypes.LocalFolder:
                        // The device root is browsed locally only when it is an IRealDirectoryInfo
                        // with a non-empty LocalPath; in every other case control reaches the
                        // break and the method returns null.
                        var ld = io.GetDirectory("");
                        if (ld is IRealDirectoryInfo realDirectoryInfo)
                        {
                            // This local variable hides the static field; GetSubFolderPC is what
                            // stores the value in the field.
                            var baseFolder = realDirectoryInfo.LocalPath;
                            if (!string.IsNullOrEmpty(baseFolder))
                            {
                                // Maps the caller's folder through the device IO to its Path form
                                // before it is combined with the local root.
                                currentFolder = io.GetDirectory(currentFolder).Path;
                                var result = GetSubFolderPC(currentFolder, baseFolder);
                                if (result != null)
                                    return result;
                            }
                        }
                        break;
                    case DeviceTypes.NetworkShare:
                    case DeviceTypes.FTP:
                        {
                            // RootPath "" lets the user browse the whole device; the dialog opens
                            // only when its Folder is non-null, and otherwise the method returns
                            // null.
                            var window = new BrowseFolderDialog { DeviceIO = io, RootPath = "" };
                            if (window.Folder != null)
                            {
                                if (window.ShowDialog().GetValueOrDefault())
                                {
                                    return window.SelectedPath;
                                }
                            }

                            break;
                        }
                    case DeviceTypes.WebApi:
                        MoManager.ShowNotImplemented("Not implemented yet");
                        break;
                }
            }
            catch (Exception exception)
            {
                // Any exception is logged and the method returns null, so callers cannot tell a
                // failure from a cancel.
                LogHelper.Info("Error in FolderBrowserHelper.GetFolder.", exception);
            }

            return null;
        }

        /// <summary>Gets a sub folder of baseFolder or null.</summary>
        /// <param name="device">The device.</param>
        /// <param name="currentFolder">The current folder.</param>
        /// <param name="baseFolder">The folder the selected folder has to lie in.</param>
        /// <returns>The selected folder relative to baseFolder, or null.</returns>
        public static string GetSubFolder(Device device, string currentFolder, string baseFolder)
        {
            try
            {
                var io = device.IO;
                switch (device.Type)
                {
                    case DeviceTypes.LocalPC:
                    case DeviceTypes.MediaDisk:
                        return GetSubFolderPC(currentFolder, baseFolder);
                    case DeviceTypes.LocalFolder:
                        // For LocalFolder, baseFolder is first mapped through the device IO to its
                        // Path form.
                        baseFolder = io.GetDirectory(baseFolder).Path;
                        return GetSubFolderPC(currentFolder, baseFolder);
                    case DeviceTypes.NetworkShare:
                    case DeviceTypes.FTP:
                        {
                            var window = new BrowseFolderDialog { DeviceIO = device.IO, RootPath = baseFolder };
                            if (window.Folder != null)
                            {
                                if (window.ShowDialog().GetValueOrDefault())
                                {
                                    // Removes the base prefix and the separators around what
                                    // remains; for example, base "\Music" and selection
                                    // "\Music\Rock\80s" give "Rock\80s". A selection shorter than
                                    // baseFolder makes Substring throw, and the catch then returns
                                    // null.
                                    return window.SelectedPath.Substring(baseFolder.Length).Trim(Path.DirectorySeparatorChar);
                                }
                            }

                            break;
                        }
                    case DeviceTypes.WebApi:
                        MoManager.ShowNotImplemented("Not implemented yet");
                        break;
                }
            }
            catch (Exception exception)
            {
                LogHelper.Info("Error in FolderBrowserHelper.GetSubFolder.", exception);
            }

            return null;
        }


        /// <summary>
        /// An empty or null currentFolder starts the picker at myPcGuid. baseFolder is cleared
        /// before ShowDialog so the handler allows any folder, and the full selected path is
        /// returned, or null on cancel.
        /// </summary>
        public static string GetFolderPC(string currentFolder)
        {
            if (string.IsNullOrEmpty(currentFolder))
            {
                fileFolderDialog.InitialDirectory = myPcGuid;
            }
            else
            {
                fileFolderDialog.InitialDirectory = currentFolder;
            }
            baseFolder = null;
            if (fileFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return fileFolderDialog.SelectedPath;
            }

            return null;
        }

        private static string GetSubFolderPC(string currentFolder, string baseFolder)
        {
            try
            {
                // Path.Combine returns currentFolder unchanged when it is rooted, so an absolute
                // currentFolder replaces the base here.
                var path = Path.Combine(baseFolder, currentFolder);
                // Walks up to the nearest folder that exists; for example, base "D:\Media" and
                // current "Rock\Gone", where only "D:\Media\Rock" exists, start the picker at
                // "D:\Media\Rock". The walk also stops at the base itself or at an empty path. A
                // null from GetDirectoryName makes the next Equals call throw, which leads to the
                // catch.
                while (!Directory.Exists(path))
                {
                    if (path.Equals(baseFolder, StringComparison.CurrentCultureIgnoreCase))
                        break;
                    if (path.Length == 0)
                        break;
                    path = Path.GetDirectoryName(path);
                }

                fileFolderDialog.InitialDirectory = path;
            }
            catch (Exception ex)
            {
                Logger.Instance().WriteLog(LogLevels.WARNING, ex.Message ?? "");
                // If resolving a start folder fails, the picker still opens, starting at myPcGuid.
                fileFolderDialog.InitialDirectory = myPcGuid;
            }

            // Must be set before ShowDialog so the FolderChanging handler restricts navigation
            // while the picker is open.
            FolderBrowserHelper.baseFolder = baseFolder;
            // The selection is checked against the base again and returned relative to it; for
            // example, base "D:\Media" and selection "D:\Media\Pop\Live" give "Pop\Live", and
            // selecting the base itself gives "".
            if (fileFolderDialog.ShowDialog() == DialogResult.OK && fileFolderDialog.SelectedPath.StartsWith(baseFolder, StringComparison.CurrentCultureIgnoreCase))
            {
                return fileFolderDialog.SelectedPath.Substring(baseFolder.Length).Trim(Path.DirectorySeparatorChar);
            }

            return null;
        }
    }
}
