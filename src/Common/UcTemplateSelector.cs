using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Common
{
    /// <summary>
    /// Reacts on Int.
    /// </summary>
    public class UcTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Template for when there are 2 MediaFiles in a MediaFileGroup
        /// </summary>
        public DataTemplate TwoJobsTemplate { get; set; }

        /// <summary>
        /// Template for when there are >2 MediaFiles in a MediaFileGroup
        /// </summary>
        public DataTemplate MultiJobsTemplate { get; set; }

        /// <summary>
        /// Decides on Int
        /// </summary>
        /// <param name="item"></param>
        /// <param name="container"></param>
        /// <returns></returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Anything that is not a positive int gets no template, so null, zero or negative
            // counts show nothing.
            if (item is int fileCount && fileCount > 0)
            {
                // Three or more files use the multi-job template; exactly one also falls to the
                // two-job template.
                if (fileCount >= 3)
                    return MultiJobsTemplate;
                else
                    return TwoJobsTemplate;
            }
            return null;
        }
    }
}
