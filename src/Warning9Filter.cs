using System.Diagnostics;

namespace CytaRo
{
    /// <summary>
    /// Trace filter installed by Warning9Removal: it drops the resource dictionary trace source's
    /// warning number 9 and lets every other event through.
    /// </summary>
    public class Warning9Filter : TraceFilter
    {
        public override bool ShouldTrace(TraceEventCache cache, string source, TraceEventType eventType, int id,
            string formatOrMessage, object[] args, object data1, object[] data)
        {
            return !(eventType == TraceEventType.Warning && id == 9);
        }
    }
}
