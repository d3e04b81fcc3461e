using CytaRo.PluginDialogs.ViewModel;
using ManagedInterfaces;
using BelsaTra.Utils;
using SearchMusic;
using System;
using Wishlist;

namespace CytaRo
{
    public class PluginsViewModel : BindableObject
    {
        public delegate void PluginViewModelInitialized();

        public event PluginViewModelInitialized OnPluginViewModelInitialized;

        /// <summary>
        /// This callback is handed out for signalling that the plugins are ready. It posts to the
        /// UI dispatcher, so it may be invoked from any thread.
        /// </summary>
        public Action PluginsInitializedAction { get; private set; }

        public bool IsInitialized
        {
            get { return isInitialized; }
            private set { SetAndNotify(ref isInitialized, value, nameof(IsInitialized)); }
        }
        private bool isInitialized = false;

        public PluginsBusinessLogicBridge BusinessLogicBridge { get; private set; }
            = new PluginsBusinessLogicBridge();
        public FooterPluginsStateViewModel FooterPluginsViewModel { get; private set; }
            = new FooterPluginsStateViewModel();
        public PluginsOperatingViewModel OperatingViewModel { get; private set; }
            = new PluginsOperatingViewModel();

        public Plugins.ViewModel.PluginsStateNotifier StateNotifier { get; private set; } 
            = new Plugins.ViewModel.PluginsStateNotifier();

        public PluginsViewModel()
        {
            PluginsInitializedAction = new Action(OnPluginsInitialized);
        }

        /// <summary>
        /// Only the first call wires things up, and later calls with different business logic are
        /// ignored. The bridge receives its logic before it is given to the child view models.
        /// </summary>
        public void Initialize(WishesAndSearchBusinessLogicBase businessLogic)
        {
            if (!IsInitialized)
            {
                BusinessLogicBridge.SetWishesAndSearchBusinessLogic(businessLogic);
                FooterPluginsViewModel.SetBusinessLogicBridge(BusinessLogicBridge);
                OperatingViewModel.SetBusinessLogicBridge(BusinessLogicBridge);

                FooterPluginsViewModel.SetPluginsStateNotifier(StateNotifier);

                IsInitialized = true;
            }
        }

        private void OnPluginsInitialized()
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                // If the plugins report ready before Initialize runs, the analysis and the event
                // are skipped, not deferred.
                if (IsInitialized)
                {
                    FooterPluginsViewModel.AnalizeLocalPlugins(true);

                    OnPluginViewModelInitialized?.Invoke();
                }
            }));
        }
    }
}
