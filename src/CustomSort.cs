/*
 * Base comparer for list sorting. Subclasses implement Compare and pass their raw result through
 * ApplySortDirrectionOnCompareResult, so SwitchSortDirection flips the order of every later
 * comparison without changing the subclass.
 */
using System.Collections;
using System.Collections.Generic;

namespace CytaRo
{
    public abstract class CustomSort : IComparer
    {
        public abstract int Compare(object left, object right);

        /// <summary>
        /// Sorting starts ascending, and each SwitchSortDirection call toggles it.
        /// </summary>
        private System.ComponentModel.ListSortDirection sortDirection = System.ComponentModel.ListSortDirection.Ascending;

        public void SwitchSortDirection()
        {
            if (sortDirection == System.ComponentModel.ListSortDirection.Ascending)
            {
                sortDirection = System.ComponentModel.ListSortDirection.Descending;
            }
            else
            {
                sortDirection = System.ComponentModel.ListSortDirection.Ascending;
            }
        }

        /// <summary>
        /// Negates only nonzero results and only when descending: 3 becomes -3, while 0 stays 0, so
        /// equal items still compare equal.
        /// </summary>
        protected int ApplySortDirrectionOnCompareResult(int compareResult)
        {
            if (compareResult != 0 && sortDirection == System.ComponentModel.ListSortDirection.Descending)
            {
                compareResult = compareResult * -1;
            }

            return compareResult;
        }
    }
}
