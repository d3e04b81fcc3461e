using System;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The playlist import dialog's importer (CytaRo.ImportHelper.PlaylistImporter, internal to the
    /// program, so reached by name): a typed link is classified before anything is fetched. A web
    /// page switches the import to website mode; text that is no http(s) link is not valid.
    /// </summary>
    public class ImportLinkTests
    {
        private static readonly Type ImporterType =
            typeof(CytaRo.DebuggingTool.MoPageVm).Assembly.GetType("CytaRo.ImportHelper+PlaylistImporter", true);

        private static bool Flag(object importer, string name) => (bool)ImporterType.GetProperty(name).GetValue(importer);

        [Fact]
        public void WebPageLinkIsValidInWebsiteModeAndOtherTextIsNot()
        {
            object importer = Activator.CreateInstance(ImporterType);
            var link = ImporterType.GetProperty("Link");

            link.SetValue(importer, "www.example.com/charts");
            Assert.True(Flag(importer, "IsValid"));
            Assert.True(Flag(importer, "IsWebsiteMode"));

            link.SetValue(importer, "ftp://example.com/list");
            Assert.False(Flag(importer, "IsValid"));

            link.SetValue(importer, "no link at all");
            Assert.False(Flag(importer, "IsValid"));
            Assert.False(Flag(importer, "IsValidating"));
        }
    }
}
