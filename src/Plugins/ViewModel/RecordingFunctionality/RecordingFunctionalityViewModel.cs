/*
 * Keeps the list of plugin recordings shown in the UI in step with browser events from a plugin
 * actions listener. Each event arrives as a JSON string, is queued onto the UI dispatcher, parsed
 * into action information and dispatched by its event name. A started browser adds an item and
 * opens or closes the plugin instance according to config, and a closed browser removes the item.
 * Hidden or shown events update the item's visibility flag. After each add or remove, the item
 * count is re-notified and IsVisible is set to whether any items remain; command-executed events
 * are only logged.
 */
using TormeraCapture;
using TormeraComponents;
using CytaRo.Plugins.Model;
using CytaRo.Plugins.Model.RecordingFunctionality;
using CytaRo.TabCapture.Shared;
using ManagedInterfaces;
using ManagedConfig;
using System.Collections.ObjectModel;
using System.Linq;
using System;

namespace CytaRo.Plugins.ViewModel.RecordingFunctionality
{
    public class RecordingFunctionalityViewModel : BindableObject
    {
        private const string LogSource = "RecordingFunctionality";

        private PluginRecordinFunctionalityActionsListener actionsListener;

        private bool isVisible;
        public bool IsVisible
        {
            get { return isVisible; }
            private set
            {
                SetAndNotify(ref isVisible, value);
            }
        }

        /// <summary>
        /// Guards only the queuing of dispatcher work; the queued lambdas run later on the UI
        /// thread, outside this lock.
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// Mutated only from dispatcher callbacks, so the bound collection is changed on the UI
        /// thread.
        /// </summary>
        private ObservableCollection<PluginRecordingItem> pluginRecordingItems = new ObservableCollection<PluginRecordingItem>();
        public ObservableCollection<PluginRecordingItem> RecordingItems
        {
            get { return pluginRecordingItems; }
            private set
            {
                SetAndNotify(ref pluginRecordingItems, value);
            }
        }
        /// <summary>
        /// Derived from the collection, so SetIsVisibleOption must raise its change notification by
        /// hand.
        /// </summary>
        public int RecordingItemsCount
        {
            get { return pluginRecordingItems.Count; }
        }

        public RecordingFunctionalityViewModel(PluginRecordinFunctionalityActionsListener recordinFunctionalityActionsListener)
        {
            actionsListener = recordinFunctionalityActionsListener;
            actionsListener.OnPluginEvent += ActionsListener_OnPluginEvent;
            actionsListener.OnPluginCommandExecuted += ActionsListener_OnPluginCommandExecuted;
        }

        private void ActionsListener_OnPluginEvent(string eventDescription)
        {
            lock (lockObject)
            {
                // BeginInvoke queues the parsing and list update for the UI thread and returns
                // without waiting for them.
                BelsaTra.Utils.UIDispatcher.BeginInvoke(() =>
                {
                    LogHelper.Info(LogSource, nameof(ActionsListener_OnPluginEvent), $"New action event received. eventDescription={eventDescription}");
                    NewRecordingFunctionalityActionInformation(EventDescriptionToActionInformation(eventDescription));
                });
            }
        }

        private void ActionsListener_OnPluginCommandExecuted(string result)
        {
            lock (lockObject)
            {
                BelsaTra.Utils.UIDispatcher.BeginInvoke(() =>
                {
                    LogHelper.Info(LogSource, nameof(ActionsListener_OnPluginCommandExecuted), $"New CommandExecuted event received. result={result}");
                });
            }
        }

        /// <summary>
        /// Malformed JSON yields null instead of an exception, and the caller then ignores the
        /// event.
        /// </summary>
        private RecordingFunctionalityActionInformation? EventDescriptionToActionInformation(string eventDescription)
        {
            try
            {
                return TormeraComponents.Json.Instance.ToObject<RecordingFunctionalityActionInformation>(eventDescription);
            }
            catch
            {
                return null;
            }
        }

        private void NewRecordingFunctionalityActionInformation(RecordingFunctionalityActionInformation? actionInformation)
        {
            // Events with no name, no arguments or an empty argument Id are dropped without
            // logging.
            if (actionInformation != null && string.IsNullOrEmpty(actionInformation.Event) == false)
            {
                RecordingFunctionalityActionArguments actionArguments = actionInformation.Arguments;

                if (actionArguments != null && string.IsNullOrEmpty(actionArguments.Id) == false)
                {
                    switch (actionInformation.Event)
                    {
                        case "OnBrowserStarted":
                            AddRecordingItem(actionArguments);
                            break;

                        case "OnBrowserClosed":
                            RemoveRecordingItem(actionArguments);
                            break;
                        case "OnBrowserHidden":
                        case "OnBrowserShown":
                            // Both visibility events share one path, where the event name alone
                            // decides the new flag value.
                            BrowserStateChanged(actionInformation.Arguments.Id, actionInformation.Event);
                            break;

                        default:
                            LogHelper.Info(LogSource, nameof(NewRecordingFunctionalityActionInformation), $"New action event name is not supported. Event={actionInformation.Event}");
                            break;
                    }
                }
            }
        }

        private void AddRecordingItem(RecordingFunctionalityActionArguments actionArguments)
        {
            if (actionArguments != null)
            {
                LogHelper.Info(LogSource, nameof(AddRecordingItem), $"New action received from plugin. Id={actionArguments.Id}");

                // A repeated OnBrowserStarted for an Id already in the list is ignored, so no
                // second open or close command is sent.
                if (pluginRecordingItems.Any(i => string.Equals(i.Id, actionArguments.Id)) == false)
                {
                    pluginRecordingItems.Add(new PluginRecordingItem()
                    {
                        Id = actionArguments.Id,
                        PluginName = actionArguments.PluginName
                        , Title = actionArguments.Title
                    });

                    // With the HideNewRecordings setting on, CloseInstance is sent for this Id to
                    // the named plugin; otherwise OpenInstance is sent.
                    PluginExecuteCommandType toggleWindowType = PluginManagerConfig.Instance.RecordingByPlugins_HideNewRecordings ? PluginExecuteCommandType.CloseInstance : PluginExecuteCommandType.OpenInstance;
                    PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.ExecutePluginsCommand(actionArguments.PluginName, toggleWindowType, actionArguments.Id);

                    SetIsVisibleOption();
                }
            }
        }

        private void RemoveRecordingItem(RecordingFunctionalityActionArguments actionArguments)
        {
            if (actionArguments != null)
            {
                LogHelper.Info(LogSource, nameof(RemoveRecordingItem), $"New action received from plugin. Id={actionArguments.Id}");

                // string.Equals compares Ids ordinally and case-sensitively; an unknown Id leaves
                // the list and IsVisible untouched.
                PluginRecordingItem? recordingToDelete = pluginRecordingItems.FirstOrDefault(i => string.Equals(i.Id, actionArguments.Id));

                if (recordingToDelete != null)
                {
                    pluginRecordingItems.Remove(recordingToDelete);
                    SetIsVisibleOption();
                }
            }
        }

        private void BrowserStateChanged(string itemId, string eventName)
        {
            if (string.IsNullOrEmpty(itemId) == false && string.IsNullOrEmpty(eventName) == false)
            {
                LogHelper.Info(LogSource, nameof(BrowserStateChanged), $"New event came. Event={eventName}");

                if (string.Equals(eventName, "OnBrowserHidden") || string.Equals(eventName, "OnBrowserShown"))
                {
                    PluginRecordingItem? recordingItem = pluginRecordingItems.FirstOrDefault(i => string.Equals(i.Id, itemId));

                    if (recordingItem != null)
                    {
                        // Only these two names reach this point, so any value other than
                        // OnBrowserShown means hidden and sets the flag to false.
                        bool isAppVisible = string.Equals(eventName, "OnBrowserShown");
                        ChangeBrowserState(recordingItem, isAppVisible);
                    }
                }
            }
        }

        private void ChangeBrowserState(PluginRecordingItem pluginRecordingItem, bool isAppVisible)
        {
            if (pluginRecordingItem != null)
            {
                pluginRecordingItem.IsRecordingAppVisible = isAppVisible;
            }
        }

        /// <summary>
        /// Must run after every add or remove, because neither the count property nor IsVisible
        /// follows collection change events by itself.
        /// </summary>
        private void SetIsVisibleOption()
        {
            Notify(nameof(RecordingItemsCount));
            IsVisible = pluginRecordingItems.Any();
        }
    }
}
