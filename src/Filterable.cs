/*
 * Declares a predicate for whether a given item passes a filter.
 */
using System.Windows.Controls;

namespace CytaRo
{
    interface Filterable
    {
        bool FilterItem(object item);
    }
}
