/*
 * Fills a core capture item with sample data at construction: a fixed variance percentage and two
 * lists of random values.
 */
using TormeraComponents;
using System;

namespace CytaRo
{
    // -------------------------------------------------------------
    // Class (just for the visual studio designer!)
    // -------------------------------------------------------------
    public class PerformanceInfo_Design : CaptureCore.CaptureCoreItem
    {
        public PerformanceInfo_Design() : base(0)
        {
            VariancePercentage = 33;

            Random r = new Random();
            // Each pass appends one value from 0 to 99 to both lists, so each list grows by
            // exactly 1000 entries.
            for (int i = 0; i < 1000; i++)
            {
                VideoHookingFpsChanges.Add(r.Next(100));
                VideoHookingBufferFillState.Add(r.Next(100));
            }
        }        
    }
}
