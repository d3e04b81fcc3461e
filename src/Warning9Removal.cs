using System.Diagnostics;

namespace CytaRo
{
    /// <summary>
    /// Installs a Warning9Filter on the default trace listener of the resource dictionary trace source,
    /// and removes it again.
    /// 
    /// Use RemoveWarning9() before an InitializeComponent() call and RevertChanges() after it.
    /// </summary>
    public static class Warning9Removal
    {
        public static void RemoveWarning9()
        {
            TraceSource baseTraceSource = PresentationTraceSources.ResourceDictionarySource;
            if (baseTraceSource.Listeners.Count > 0 &&
                baseTraceSource.Listeners[0].GetType() ==
                typeof(DefaultTraceListener))
            {
                // Only a first listener of exactly DefaultTraceListener is changed; other or
                // derived listeners keep their own filters.
                baseTraceSource.Listeners[0].Filter = new Warning9Filter();
            }
        }

        public static void RevertChanges()
        {
            TraceSource baseTraceSource = PresentationTraceSources.ResourceDictionarySource;
            if (baseTraceSource.Listeners.Count > 0 &&
                baseTraceSource.Listeners[0].GetType() ==
                typeof(DefaultTraceListener))
            {
                // Clears any filter on that listener, not only the one installed above.
                baseTraceSource.Listeners[0].Filter = null;
            }
        }
    }
}
