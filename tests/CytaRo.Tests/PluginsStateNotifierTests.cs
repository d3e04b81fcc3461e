/*
 * Checks that the plugin state notifier calls its listeners in the order they were added, and that
 * a removed listener is no longer called on later notifications.
 */
using System.Collections.Generic;
using CytaRo.Plugins.ViewModel;
using Xunit;

namespace CytaRo.Tests
{
    public class PluginsStateNotifierTests
    {
        [Fact]
        public void NotifyCallsEveryRegisteredListenerInOrderAndNotRemovedOnes()
        {
            var notifier = new PluginsStateNotifier();
            var calls = new List<string>();
            System.Action first = () => calls.Add("first");
            System.Action second = () => calls.Add("second");
            notifier.AddListener(first);
            notifier.AddListener(second);

            notifier.NotifySomePluginChangedState();
            Assert.Equal(new[] { "first", "second" }, calls);

            calls.Clear();
            // The same delegate instance that was added is passed back, so the notifier can find
            // and drop it.
            notifier.RemoveListener(first);
            notifier.NotifySomePluginChangedState();
            Assert.Equal(new[] { "second" }, calls);
        }
    }
}
