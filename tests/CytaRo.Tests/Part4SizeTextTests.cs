using System.Globalization;
using System.Threading;
using CytaRo.Converters;
using Xunit;

namespace CytaRo.Tests
{
    public class Part4SizeTextTests
    {
        [Fact]
        public void SizeSuffixPicksTheUnitThatKeepsTheRoundedNumberBelowAThousand()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("0.0 bytes", Int64ToDisplaySizeStringConverter.SizeSuffix(0));
                Assert.Equal("1.5 KB", Int64ToDisplaySizeStringConverter.SizeSuffix(1536));
                Assert.Equal("1.50 KB", Int64ToDisplaySizeStringConverter.SizeSuffix(1536, 2));
                // 1023.5 KB rounds to four digits, so the next unit is used.
                Assert.Equal("1.0 MB", Int64ToDisplaySizeStringConverter.SizeSuffix(1048064));
                Assert.Equal("8.0 GB", Int64ToDisplaySizeStringConverter.SizeSuffix(8L << 30));
                Assert.Equal("-2.0 KB", Int64ToDisplaySizeStringConverter.SizeSuffix(-2048));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
