/*
 * Checks CustomSort's direction handling through a subclass that compares boxed ints and passes
 * the result to ApplySortDirrectionOnCompareResult: descending negates -1 and 1 but leaves 0, and
 * switching twice restores ascending.
 */
using System.ComponentModel;
using CytaRo;
using Xunit;

namespace CytaRo.Tests
{
    public class CustomSortTests
    {
        private class IntSort : CustomSort
        {
            public override int Compare(object left, object right)
            {
                // The casts unbox the objects, so only int arguments work here.
                return ApplySortDirrectionOnCompareResult(((int)left).CompareTo((int)right));
            }
        }

        [Fact]
        public void DescendingNegatesNonZeroAndKeepsZero()
        {
            var sort = new IntSort();
            Assert.Equal(-1, sort.Compare(1, 2));
            Assert.Equal(0, sort.Compare(2, 2));

            // Ascending is the starting direction, and each call flips it.
            sort.SwitchSortDirection();
            Assert.Equal(1, sort.Compare(1, 2));
            Assert.Equal(-1, sort.Compare(2, 1));
            Assert.Equal(0, sort.Compare(2, 2));

            sort.SwitchSortDirection();
            Assert.Equal(-1, sort.Compare(1, 2));
        }
    }
}
