using CytaRo.MediaManager.DeviceConfig;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The device rules editor names a file attribute by the column's text where the column has
    /// one, else by the rule editor's own keys; the string stand-in returns the key it is given.
    /// </summary>
    public class RuleAttributeNameTests
    {
        [Fact]
        public void ColumnNamesUseTheColumnTextAndItsShortForm()
        {
            Assert.Equal("EditMode_Prompt_Title", RulesEditor_LocalizationHelper.GetFileAttributeName("title", false));
            Assert.Equal("EditMode_Prompt_TrackNumber", RulesEditor_LocalizationHelper.GetFileAttributeName("TrackNo", true));
            Assert.Equal("EditMode_Prompt_TrackNo", RulesEditor_LocalizationHelper.GetFileAttributeName("TrackNo", false));
        }

        [Fact]
        public void SeasonAndEpisodeColumnsFallBackToTheRuleKeys()
        {
            Assert.Equal("EditMode_Prompt_Season", RulesEditor_LocalizationHelper.GetFileAttributeName("Season", false));
            Assert.Equal("EditMode_Prompt_EpisodeNo", RulesEditor_LocalizationHelper.GetFileAttributeName("e_no", true));
        }

        [Fact]
        public void RuleOnlyNamesAndUnknownNames()
        {
            Assert.Equal("EditMode_Prompt_TrackNumber", RulesEditor_LocalizationHelper.GetFileAttributeName("nr", true));
            Assert.Equal("RuleEditor_FileAttribute_TrackNumber", RulesEditor_LocalizationHelper.GetFileAttributeName("NR", false));
            Assert.Equal("RuleEditor_RuleNamePart_Rectime", RulesEditor_LocalizationHelper.GetFileAttributeName("RecTime", false));
            Assert.Equal("Bitrate2", RulesEditor_LocalizationHelper.GetFileAttributeName("Bitrate2", false));
        }
    }
}
