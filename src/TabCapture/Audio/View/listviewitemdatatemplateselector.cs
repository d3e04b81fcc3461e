using System.Windows;
using System.Windows.Controls;

using Capture;

namespace CytaRo.TabCapture.Audio.View
{
    /// <summary>
    /// Picks the row template from the CapturedItem's queued flag. The item is cast with "as", and
    /// anything that is not a CapturedItem falls back to the default template.
    /// </summary>
    internal sealed class ListViewItemDataTemplateSelector : DataTemplateSelector
    {
        #region Public Properties

        public DataTemplate CaptureItemTemplate
        {
            get;
            set;
        }

        public DataTemplate QueueItemTemplate
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Public Constructors

        public ListViewItemDataTemplateSelector()
        {
        }

        #endregion Public Constructors

        #region Public Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A queued item gets QueueItemTemplate and every other item gets CaptureItemTemplate.
            // If the matching template was never set in XAML, null is returned.
            CapturedItem capturedItem = item as CapturedItem;
            if (capturedItem == null)
            {
                return base.SelectTemplate(item, container);
            }

            if (capturedItem.IsQueuedItem)
            {
                return QueueItemTemplate;
            }

            return CaptureItemTemplate;
        }

        #endregion Public Methods
    }
}
