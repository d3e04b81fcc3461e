/*
 * An observable collection of captured items that implements ICaptureSessionItemCollection, with a
 * void Remove that forwards to the base collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Capture;


namespace CytaRo
{
    public class CaptureSessionItemCollection_Design : ObservableCollection<CapturedItem>, ICaptureSessionItemCollection
    {
        public new void Remove(CapturedItem item)
        {
            base.Remove(item);
        }
    }
}
