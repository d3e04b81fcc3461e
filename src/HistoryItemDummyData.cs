/*
 * Fills a history item with fixed display text and a random duration of 0 to 299 seconds.
 */
using System;


namespace CytaRo
{
    class HistoryItemDummyData : AutoRip.HistoryItem
    {
        public HistoryItemDummyData()
            : base()
        {
            DisplayText = "Some artist and track";

            Random random = new Random();
            Duration = new TimeSpan(0,0,random.Next(300));
        }
    }
}
