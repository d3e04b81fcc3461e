/*
 * Sets DeviceSettings on TormeraMediaServerVm and checks when RootFolders is refilled from it.
 */
using System.Collections.Generic;
using CytaRo.DebuggingTool;
using ManagedInterfaces;
using MediaManager;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The debugging tool's media server page lists the root folders of the settings it is given.
    /// </summary>
    public class MediaServerPageTests
    {
        [Fact]
        public void RootFoldersAreRefilledOnlyWhenOtherSettingsArrive()
        {
            var first = new DeviceSettings { RootFolders = new List<MediaRootFolderSettings> { new MediaRootFolderSettings(), new MediaRootFolderSettings() } };
            var vm = new TormeraMediaServerVm { DeviceSettings = first };
            Assert.Equal(first.RootFolders, vm.RootFolders);

            first.RootFolders.Add(new MediaRootFolderSettings());
            // Assigning the same settings object again leaves the list at its earlier two entries,
            // though the source now has three.
            vm.DeviceSettings = first;
            Assert.Equal(2, vm.RootFolders.Count);

            var other = new DeviceSettings { RootFolders = new List<MediaRootFolderSettings> { new MediaRootFolderSettings() } };
            // A different settings object replaces the list with its own folders.
            vm.DeviceSettings = other;
            Assert.Equal(other.RootFolders, vm.RootFolders);
        }
    }
}
