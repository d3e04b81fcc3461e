using ImproveFiles;
using ImproveFiles.StemSplitter;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The names the improvements view gives its jobs and the stem splitter's stems (the string table is
    /// the host's, so the stand-in hands back the key that the program picks).
    /// </summary>
    public class JobNamesTests
    {
        [Fact]
        public void PairedJobTypesShareANameUnknownOnesHaveNoneAndOtherStemsAreAccompaniment()
        {
            Assert.Equal("ImprovementUC_JobConvert_Header", ImprovementsHelperGUI.GetJobName(JobTypes.ConvertAudio));
            Assert.Equal(ImprovementsHelperGUI.GetJobName(JobTypes.Convert), ImprovementsHelperGUI.GetJobName(JobTypes.ConvertAudio));
            Assert.Equal("ImprovementUC_JobTest_Header2", ImprovementsHelperGUI.GetJobName(JobTypes.TestAiModelTarget));
            Assert.Null(ImprovementsHelperGUI.GetJobName(JobTypes.Watermark));

            Assert.Equal("StemSplitter_StemType_Vocals", ImprovementsHelperGUI.GetStemTypeName(eStemType.Vocals));
            Assert.Equal("StemSplitter_StemType_Accompaniment", ImprovementsHelperGUI.GetStemTypeName((eStemType)99));
        }
    }
}
