/*
 * Creates the plugin view-model parts (business-logic bridge, multi-plugin view model, state
 * notifier) and wires them to the search business logic on the first Initialize. It then loads
 * plugin data immediately, and again each time the business logic invokes
 * PluginsInitializedAction. After each load it raises OnPluginViewModelInitialized. The bridge and
 * the multi-plugin model are handed out as operation interfaces.
 */
using ManagedInterfaces;
using BelsaTra.Utils;
using System;

namespace CytaRo.Plugins.ViewModel
{
    public class PluginsViewModel : BindableObject, IPluginsOperationsManager
    {
        public delegate void PluginViewModelInitialized();
        public event PluginViewModelInitialized OnPluginViewModelInitialized;

        private bool isInitialized = false;
        public bool IsInitialized { get => isInitialized; private set => SetAndNotify(ref isInitialized, value); }

        /// <summary>
        /// Created once in the constructor, so the business logic always receives the same delegate
        /// instance.
        /// </summary>
        public Action PluginsInitializedAction { get; private set; }

        private object lockObject = new Object();
        public PluginsBusinessLogicBridge BusinessLogicBridge { get; private set; } = new PluginsBusinessLogicBridge();
        public MultiPluginsViewModel MultiPluginsViewModel { get; private set; } = new MultiPluginsViewModel();

        public PluginsStateNotifier StateNotifier { get; private set; } = new PluginsStateNotifier();

        private bool isGlobalPluginsFooterVisible;
        public bool IsGlobalPluginsFooterVisible { get => isGlobalPluginsFooterVisible; set => SetAndNotify(ref isGlobalPluginsFooterVisible, value); }

        public PluginsViewModel()
        {
            PluginsInitializedAction = new Action(OnPluginsInitialized);
        }

        /// <summary>
        /// Later calls do nothing. IsInitialized must be true before LoadPluginsData runs, since
        /// that method checks it and would otherwise skip loading.
        /// </summary>
        public void Initialize(SearchMusic.SearchMusicBusinessLogic businessLogic)
        {
            if (!IsInitialized)
            {
                BusinessLogicBridge.SetWishesAndSearchBusinessLogic(businessLogic);
                MultiPluginsViewModel.SetBusinessLogicBridge(BusinessLogicBridge);
                MultiPluginsViewModel.SetPluginsStateNotifier(StateNotifier);
                IsInitialized = true;

                businessLogic.setGUIActions(PluginsInitializedAction);

                this.StateNotifier.AddListener(businessLogic.PluginsStore.NotifyAboutPluginChangedStateAction);

                LoadPluginsData();
            }
        }

        private void OnPluginsInitialized()
        {
            // Reloads on the UI dispatcher, since the business logic invokes this action itself.
            UIDispatcher.Invoke(() => LoadPluginsData());
        }

        private void LoadPluginsData()
        {
            lock (lockObject)
            {
                if (IsInitialized)
                {
                    // One-time setup happens only on the first load; Update runs on every load.
                    if (!MultiPluginsViewModel.IsInitialized)
                    {
                        MultiPluginsViewModel.InitializeMultiPlugins();
                    }
                    MultiPluginsViewModel.Update();
                    // Copying the delegate first means a handler removed between the null check
                    // and the call cannot cause a null invocation.
                    PluginViewModelInitialized eventHandler = OnPluginViewModelInitialized;
                    if (eventHandler != null)
                    {
                        eventHandler();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the same bridge instance each time, viewed through its operations interface.
        /// </summary>
        public IPluginsOperations GetPluginsOperations()
        {
            return BusinessLogicBridge;
        }

        public IMultiPluginsOperations GetMultiPluginsOperations()
        {
            return MultiPluginsViewModel;
        }
    }
}
