/*
 * Chooses between two data templates based on an integer job count.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class UcTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TwoJobsTemplate { get; set; }
        public DataTemplate MultiJobsTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A count below 3, such as 2, gets TwoJobsTemplate, and 3 or more gets
            // MultiJobsTemplate. Items that are not ints get null.
            return (item is int count) ? count < 3 ? TwoJobsTemplate : (count >= 3 ? MultiJobsTemplate : null) : null;

        }
    }
}
