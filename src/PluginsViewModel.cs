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

        /// <summary>
        /// The player plugins' view model (speed, content mode, recording quality and footers); it
        /// works through its own bridge to the music search business logic.
        /// </summary>
        public Plugins.ViewModel.MultiPluginsViewModel MultiPluginsViewModel { get; private set; }
            = new Plugins.ViewModel.MultiPluginsViewModel();
        private readonly Plugins.ViewModel.PluginsBusinessLogicBridge multiPluginsBridge
            = new Plugins.ViewModel.PluginsBusinessLogicBridge();
        public Plugins.ViewModel.PluginsBusinessLogicBridge MultiPluginsBridge => multiPluginsBridge;

        public bool IsGlobalPluginsFooterVisible
        {
            get { return isGlobalPluginsFooterVisible; }
            set { SetAndNotify(ref isGlobalPluginsFooterVisible, value, nameof(IsGlobalPluginsFooterVisible)); }
        }
        private bool isGlobalPluginsFooterVisible;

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

                if (businessLogic is SearchMusicBusinessLogic searchMusicBusinessLogic)
                {
                    multiPluginsBridge.SetWishesAndSearchBusinessLogic(searchMusicBusinessLogic);
                    MultiPluginsViewModel.SetBusinessLogicBridge(multiPluginsBridge);
                    MultiPluginsViewModel.SetPluginsStateNotifier(StateNotifier);
                }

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

                    if (!MultiPluginsViewModel.IsInitialized)
                    {
                        MultiPluginsViewModel.InitializeMultiPlugins();
                    }
                    MultiPluginsViewModel.Update();

                    OnPluginViewModelInitialized?.Invoke();
                }
            }));
        }
    }
}
