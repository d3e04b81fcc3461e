/*
 * Registers three bubbling routed events owned by this header control: Minimize, Help and
 * SessionClosed. It also exposes them as CLR events that only forward to AddHandler and
 * RemoveHandler, so handlers attached with += or in XAML land in the same routed-event store. This
 * class never raises the events itself.
 */
namespace CytaRo
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Header of a capture session window. Its buttons raise bubbling events that the hosting
    /// window handles (CaptureSessionHeaderControl_Minimize, _Help, _SessionClosed).
    /// </summary>
    public class CaptureSessionHeaderControl : UserControl
    {
        /// <summary>
        /// With the Bubble strategy, handlers on the header run first and any ancestor up to the
        /// hosting window runs after them. WPF throws if one owner type registers the same name
        /// twice, and these static fields make each registration run once.
        /// </summary>
        public static readonly RoutedEvent MinimizeEvent = EventManager.RegisterRoutedEvent("Minimize", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CaptureSessionHeaderControl));
        public static readonly RoutedEvent HelpEvent = EventManager.RegisterRoutedEvent("Help", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CaptureSessionHeaderControl));
        public static readonly RoutedEvent SessionClosedEvent = EventManager.RegisterRoutedEvent("SessionClosed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CaptureSessionHeaderControl));

        public event RoutedEventHandler Minimize
        {
            add { AddHandler(MinimizeEvent, value); }
            remove { RemoveHandler(MinimizeEvent, value); }
        }

        public event RoutedEventHandler Help
        {
            add { AddHandler(HelpEvent, value); }
            remove { RemoveHandler(HelpEvent, value); }
        }

        public event RoutedEventHandler SessionClosed
        {
            add { AddHandler(SessionClosedEvent, value); }
            remove { RemoveHandler(SessionClosedEvent, value); }
        }
    }
}
