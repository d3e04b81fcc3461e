using Converter;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The progress of a row of the converter's track list (the row itself holds a display item whose
    /// type needs WPF, so its progress part is driven as the row drives it).
    /// </summary>
    public class ConverterTrackTests
    {
        private class Formatter : IConverterTrackProgressFormatter
        {
            public string FormatTrackProgress(string format, int value) => format + value;
            public string GetTrackProgressFormat(bool hasDuration, int duration, double speed, bool isProtected, bool perfect, int retries) => "at ";
            public string GetTrackLabel(string filePath) => filePath;
        }

        [Fact]
        public void ProgressShowsTheTruncatedPercentageOrTheStatusTextWithNone()
        {
            var progress = new ConverterTrackProgressViewModel { Formatter = new Formatter(), Format = "at ", IsFormatting = true, MaxValue = 120, Value = 59 };
            progress.Update();
            Assert.Equal("at 59", progress.Text);
            Assert.Equal(49, progress.Percent);

            progress.MaxValue = 0;
            progress.Update();
            Assert.Equal(0, progress.Percent);

            progress.StatusText = "failed";
            progress.IsFormatting = false;
            progress.MaxValue = 120;
            progress.Update();
            Assert.Equal("failed", progress.Text);
            Assert.Equal(0, progress.Percent);
        }
    }
}
