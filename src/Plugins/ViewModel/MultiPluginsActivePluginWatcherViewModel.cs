/*
 * Keeps track of which activated local plugin belongs to a site source key, publishing it through
 * the notifying ActiveDownloadingPlugin property and remembering the key beside it.
 * StartPluginWatch searches the model, Refind repeats that search with the remembered key, and
 * StopPluginWatch clears the plugin and the key together.
 */
using ManagedInterfaces;
using System;

namespace CytaRo.Plugins.ViewModel
{
    public class MultiPluginsActivePluginWatcherViewModel : BindableObject
    {
        private CytaRo.Plugins.Model.MultiPluginsModel multiPluginsModel;

        private ILocalPlayerPluginManaged activeDownloadingPlugin;
        public ILocalPlayerPluginManaged ActiveDownloadingPlugin
        {
            get
            {
                return activeDownloadingPlugin;
            }
            private set
            {
                SetAndNotify(ref activeDownloadingPlugin, value, "ActiveDownloadingPlugin");
            }
        }

        private string activeDownloadingPluginSourceKey = string.Empty;

        public MultiPluginsActivePluginWatcherViewModel(CytaRo.Plugins.Model.MultiPluginsModel multiPluginsModel)
        {
            this.multiPluginsModel = multiPluginsModel;
        }

        /// <summary>
        /// Does nothing until a StartPluginWatch call has matched a plugin; if the repeated search
        /// finds no match, the current plugin and key stay as they were.
        /// </summary>
        public void Refind()
        {
            if (!string.IsNullOrEmpty(activeDownloadingPluginSourceKey) && ActiveDownloadingPlugin != null)
            {
                StartPluginWatch(activeDownloadingPluginSourceKey);
            }
        }

        public void StartPluginWatch(string siteSourceKey)
        {
            if (!string.IsNullOrEmpty(siteSourceKey) && multiPluginsModel.HasActivatedPlugins)
            {
                foreach (ILocalPlayerPluginManaged localPlugin in multiPluginsModel.ActivatedLocalPlugins)
                {
                    // The first activated plugin whose AssociatedSourceKey equals the key wins;
                    // when none matches, the loop ends without calling StopPluginWatch.
                    if (localPlugin.AssociatedSourceKey.Equals(siteSourceKey))
                    {
                        // Passing through null means that finding the same instance again is still
                        // a change of value, not a same-value assignment.
                        ActiveDownloadingPlugin = null;
                        ActiveDownloadingPlugin = localPlugin;

                        activeDownloadingPluginSourceKey = siteSourceKey;

                        return;
                    }
                }
            }
            else
            {
                // An empty key, or a model with no activated plugins, clears the watch.
                StopPluginWatch();
            }
        }

        public void StopPluginWatch()
        {
            ActiveDownloadingPlugin = null;
            activeDownloadingPluginSourceKey = string.Empty;
        }
    }
}
