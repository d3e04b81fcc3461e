/*
 * Tests DragDropHelper. ExpandDropFolders replaces dropped folders by the files under them,
 * subfolders included, and leaves out paths that do not exist. GetFileVms collects FileVm objects
 * from a mix of items and nested collections.
 */
using System.IO;
using System.Linq;
using CytaRo.MediaManager;
using Xunit;

namespace CytaRo.Tests
{
    public class DragDropTests
    {
        [Fact]
        public void DroppedFoldersExpandToAllTheirFilesAndMissingPathsAreDropped()
        {
            // Unique temporary names keep runs apart; the finally block removes both the folder
            // and the single file.
            var root = Path.Combine(Path.GetTempPath(), "p4drop_" + System.Guid.NewGuid().ToString("N"));
            var sub = Path.Combine(root, "sub");
            Directory.CreateDirectory(sub);
            var single = Path.Combine(Path.GetTempPath(), "p4drop_single_" + System.Guid.NewGuid().ToString("N") + ".mp3");
            try
            {
                File.WriteAllText(Path.Combine(root, "a.mp3"), "");
                File.WriteAllText(Path.Combine(sub, "b.mp4"), "");
                File.WriteAllText(single, "");

                // The missing path raises no error and is simply left out, so three files remain.
                var files = DragDropHelper.ExpandDropFolders(new[] { single, root, Path.Combine(root, "missing.mp3") });

                Assert.Equal(3, files.Count);
                // A dropped file keeps its place ahead of the expanded folder; the folder's files
                // are compared sorted so the test does not depend on their enumeration order.
                Assert.Equal(single, files[0]);
                Assert.Equal(new[] { "a.mp3", "b.mp4" }, files.Skip(1).Select(Path.GetFileName).OrderBy(n => n));
            }
            finally
            {
                Directory.Delete(root, true);
                File.Delete(single);
            }
        }

        [Fact]
        public void FileViewModelsAreCollectedOnceFromNestedCollections()
        {
            var a = new FileVm();
            var b = new FileVm();
            // a appears both alone and inside the array, and the string is ignored; the result
            // holds a only once.
            var found = DragDropHelper.GetFileVms(new object[] { a, new[] { a, b }, "text" }).ToList();
            Assert.Equal(new[] { a, b }, found);
        }
    }
}
