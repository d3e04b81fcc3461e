/*
 * Checks the search object's placeholder text: a single search shows its query, a group search
 * shows a fixed group label, and an object built with no arguments shows an empty string.
 */
using CytaRo.TabCapture.Shared.Common;
using CytaRo.TabCapture.Shared.Model;
using Xunit;

namespace CytaRo.Tests
{
    public class SearchObjectTests
    {
        [Fact]
        public void PlaceholderShowsTheQueryForASingleSearchAndAGroupLabelOtherwise()
        {
            var single = new SearchObject(SearchTargetType.SiteHintSource, SearchObjectType.Single, SearchControlTabOwner.Video, ControlOwnerType.Popup, SearchResultOwner.Popup, "cats");
            var group = new SearchObject(SearchTargetType.SiteHintSource, SearchObjectType.Group, SearchControlTabOwner.Video, ControlOwnerType.Popup, SearchResultOwner.Popup, "cats");

            Assert.Equal("cats", single.Placeholder);
            Assert.Equal("<group search>", group.Placeholder);
            // The parameterless constructor yields an empty string, never null, so callers can
            // bind to it directly.
            Assert.Equal(string.Empty, new SearchObject().Placeholder);
        }
    }
}
