using System.Globalization;
using CytaRo.MediaManager;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The subtitle language window (ChangeSubtitleLanguageWindow) may be confirmed only after a change.
    /// </summary>
    public class Part3SubtitleLanguageTests
    {
        [Fact]
        public void ConfirmNeedsAnotherLanguageOrAnotherName()
        {
            var german = CultureInfo.GetCultureInfo("de");
            var vm = new ChangeSubtitleLanguageVm { InitialSelectedLanguage = german, SelectedLanguage = german, InitialSubtitleName = "a", SubtitleName = "a" };
            Assert.False(vm.IsValid);

            vm.SubtitleName = "b";
            Assert.True(vm.IsValid);
            vm.SubtitleName = "a";
            vm.SelectedLanguage = CultureInfo.GetCultureInfo("fr");
            Assert.True(vm.IsValid);
        }
    }
}
