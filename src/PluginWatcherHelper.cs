/*
 * Singleton that raises a change notification for its Dummy property whenever plugin view models
 * finish initializing. Bindings that reference Dummy therefore re-evaluate at that moment.
 */
using ManagedInterfaces;

namespace CytaRo
{
    public class PluginWatcherHelper : BindableObject
    {
        public static PluginWatcherHelper Instance { get; } = new PluginWatcherHelper();

        public PluginWatcherHelper()
        {
            PluginDialogsManager.Instance.PluginsViewModel.OnPluginViewModelInitialized += PluginsViewModel_OnPluginViewModelInitialized;
        }

        private void PluginsViewModel_OnPluginViewModelInitialized()
        {
            Notify(nameof(Dummy));
        }

        public object Dummy
        {
            // Returns a new object on every read, so each notification yields a value that differs
            // from the last.
            get => new object();
        }
    }
}
