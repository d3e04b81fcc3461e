/*
 * Column sorting support. MoColumnComparer adapts column sorting to the non-generic IComparer: it
 * hands both items, the column and a sign (-1 for Descending, 1 otherwise) to the business logic.
 * MoColumnSort supplies the initial direction for a column.
 */
using MOP;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CytaRo
{
    class MoColumnComparer : IComparer
    {
        private IMoTabBusinessLogic businessLogic;
        private MoColumn sortColumn;
        private ListSortDirection direction;

        public MoColumnComparer(IMoTabBusinessLogic businessLogic, MoColumn sortColumn, ListSortDirection direction)
        {
            this.businessLogic = businessLogic;
            this.sortColumn = sortColumn;
            this.direction = direction;
        }

        protected int applyDirection(int cmp)
        {
            if (direction == ListSortDirection.Descending)
                cmp *= -1;
            return cmp;
        }

        /// <summary>
        /// Maps i1 against i2 to -1, 0 or 1 without subtracting, so extreme values cannot overflow,
        /// then flips the sign for Descending; e.g. 3 vs 7 gives -1 ascending and 1 descending.
        /// </summary>
        protected int compare(int i1, int i2)
        {
            int cmp = 0;
            if (i1 > i2)
                cmp = 1;
            else
                if (i1 < i2)
                    cmp = -1;

            return applyDirection(cmp);
        }

        public int Compare(object obj1, object obj2)
        {
            // Objects that are not UVItemViewModel arrive at compareItems as null through the as
            // cast.
            UVItemViewModel item1 = obj1 as UVItemViewModel;
            UVItemViewModel item2 = obj2 as UVItemViewModel;

            return businessLogic.compareItems(item1, item2, sortColumn, direction == ListSortDirection.Descending ? -1 : 1);
        }
    }

    class MoColumnSort
    {
        /// <summary>
        /// Returns Ascending for every column; the argument is not read.
        /// </summary>
        static public ListSortDirection getFirstSortDirection(MoColumn columnType)
        {
            return ListSortDirection.Ascending;
        }
    }
}
