using System.Collections.Generic;
using CytaRo.Plugins.ViewModel;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The plugin footer picks the plugins to connect as the used ones among the disconnected ones.
    /// </summary>
    public class MultiPluginsHelperTests
    {
        [Fact]
        public void IntersectionKeepsTheFirstListsOrderOnceEachAndANullListGivesNone()
        {
            var disconnected = new List<string> { "b", "a", "c", "b" };

            Assert.Equal(new[] { "b", "c" }, MultiPluginsHelper.GetIntersectedPluginsNames(disconnected, new List<string> { "c", "b", "x" }));
            Assert.Empty(MultiPluginsHelper.GetIntersectedPluginsNames(disconnected, null));
            Assert.Empty(MultiPluginsHelper.GetIntersectedPluginsNames(null, disconnected));
            Assert.Equal("b, c", MultiPluginsHelper.GetSummaryFromPluginsNames(new List<string> { "b", "c" }));
        }
    }
}
