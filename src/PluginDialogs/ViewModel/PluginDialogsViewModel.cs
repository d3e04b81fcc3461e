/*
 * Runs the chain of dialogs for one local-player plugin. A plugin state, from the listener or from
 * a direct query, maps to a dialog scenario. Each scenario change builds the matching view, binds
 * it to this object and adds it to the container. Buttons in those views call
 * HandleDialogsButtonClick, which either closes the container or asks the plugin to connect or
 * disconnect; the plugin's later state events then select the next dialog. The caller shows the
 * first dialog with LoadDialogScenarioDueToThePluginState and calls Dispose afterwards. All
 * transitions hold lockObject.
 */
using CytaRo.Plugins.ViewModel;
using CytaRo.Plugins.Model;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Windows;

namespace CytaRo.PluginDialogs.ViewModel
{
    public class PluginDialogsViewModel : BindableObject
    {
        /// <summary>
        /// Decides which buttons HandleDialogsButtonClick honours; it is set back to NO_STATE
        /// before every close.
        /// </summary>
        private PluginDialogScenario dialogScenario = PluginDialogScenario.NO_STATE;
        private ILocalPlayerPluginManaged plugin = null;
        private string pluginName = String.Empty;
        private PluginsStateNotifier pluginsStateNotifier = null;
        /// <summary>
        /// Only updated by listener events, not by the initial query, and used to ignore repeated
        /// notifications of the same state.
        /// </summary>
        private EnumPluginState pluginState;
        private LocalPlayerPluginStateListener localPlayerPluginStateListener;
        private uint pluginId;
        private bool isConnectDialog;
        /// <summary>
        /// C# lock is re-entrant on the same thread, so nested locking calls such as
        /// SetDialogScenarioDueToThePluginState calling SetDialogScenario don't deadlock.
        /// </summary>
        private object lockObject = new object();
        private PluginDialogsContainer dialogsContainer = null;

        /// <summary>
        /// With a null plugin, nothing is registered and PluginName stays empty.
        /// </summary>
        public PluginDialogsViewModel(PluginDialogsContainer dialogsContainer, ILocalPlayerPluginManaged plugin, bool isConnectDialog)
        {
            this.dialogsContainer = dialogsContainer;
            this.plugin = plugin;
            this.isConnectDialog = isConnectDialog;

            if (plugin != null)
            {
                this.PluginName = plugin.GetName();
                pluginId = plugin.GetPluginId();
                if (isConnectDialog)
                {
                    // Only connect dialogs follow state changes; a disconnect dialog shows a fixed
                    // scenario.
                    localPlayerPluginStateListener = new LocalPlayerPluginStateListener(this.PluginName, pluginId);
                    localPlayerPluginStateListener.OnPluginStateChanged += LocalPlayerPluginStateListener_OnPluginStateChanged;
                    plugin.SetListener(localPlayerPluginStateListener);
                }
            }          
        }

        /// <summary>
        /// Undoes the constructor's registration: unhooks the handler and, for connect dialogs,
        /// removes the plugin's listener.
        /// </summary>
        public void Dispose()
        {
            if (localPlayerPluginStateListener != null)
            {
                localPlayerPluginStateListener.OnPluginStateChanged -= LocalPlayerPluginStateListener_OnPluginStateChanged;
            }
            if (plugin != null && isConnectDialog)
            {
                plugin.RemoveListener();
            }
        }

        /// <summary>
        /// Private setter; every change raises a property change notification for bound views.
        /// </summary>
        public PluginDialogScenario DialogScenario
        {
            get
            {
                return dialogScenario;
            }
            private set
            {
                SetAndNotify(ref dialogScenario, value, "DialogScenario");
            }
        }

        public ILocalPlayerPluginManaged Plugin
        {
            get
            {
                return plugin;
            }
            private set
            {
                SetAndNotify(ref plugin, value, "Plugin");
            }
        }

        public string PluginName
        {
            get
            {
                return pluginName;
            }
            private set
            {
                SetAndNotify(ref pluginName, value, "PluginName");
            }
        }

        /// <summary>
        /// The lock only guards the posting. ChangePluginState itself runs later on the UI
        /// dispatcher, where the views are created.
        /// </summary>
        private void LocalPlayerPluginStateListener_OnPluginStateChanged(EnumPluginState newState, string pluginName, uint pluginId)
        {
            lock (lockObject)
            {
                UIDispatcher.BeginInvoke(() => ChangePluginState(newState));                
            }
        }

        /// <summary>
        /// A state equal to the last one seen is ignored, so a repeated notification doesn't build
        /// the same dialog again.
        /// </summary>
        private void ChangePluginState(EnumPluginState newPluginState)
        {
            lock (lockObject)
            {
                if (pluginState != newPluginState)
                {
                    pluginState = newPluginState;
                    SetDialogScenarioDueToThePluginState(this.pluginState);
                }
            }
        }

        /// <summary>
        /// Shows the first dialog. A connect dialog maps the plugin's current state; any other
        /// dialog goes straight to DISCONNECT.
        /// </summary>
        public void LoadDialogScenarioDueToThePluginState()
        {
            lock (lockObject)
            {
                if (isConnectDialog)
                {
                    SetDialogScenarioDueToThePluginState(plugin.GetCurrentState());
                }
                else
                {
                    SetDialogScenario(PluginDialogScenario.DISCONNECT);
                }
            }
        }

        /// <summary>
        /// Stopped or stopping while an attempt is in progress counts as a failed attempt. For
        /// example, TRY_AGAIN leads to PS_STARTING, which shows INITIALISING_IN_PROGRESS; a
        /// following PS_STOPPED shows INITIALISING_FAILED. The same PS_STOPPED with no attempt
        /// running shows CONNECT_WAIT. States not listed leave the scenario unchanged.
        /// </summary>
        private void SetDialogScenarioDueToThePluginState(EnumPluginState pluginState)
        {
            lock (lockObject)
            {
                switch (pluginState)
                {
                    case EnumPluginState.PS_NOT_INSTALLED:
                        SetDialogScenario(PluginDialogScenario.INSTALL_WAIT);
                        break;
                    case EnumPluginState.PS_STOPPED:
                        if (this.DialogScenario == PluginDialogScenario.INITIALISING_IN_PROGRESS)
                        {
                            SetDialogScenario(PluginDialogScenario.INITIALISING_FAILED);
                        }
                        else
                        {
                            SetDialogScenario(PluginDialogScenario.CONNECT_WAIT);
                        }
                        break;
                    case EnumPluginState.PS_INITIALIZING:
                    case EnumPluginState.PS_STARTING:
                        SetDialogScenario(PluginDialogScenario.INITIALISING_IN_PROGRESS);
                        break;
                    case EnumPluginState.PS_STOPPING:
                        if (this.DialogScenario == PluginDialogScenario.INITIALISING_IN_PROGRESS)
                        {
                            SetDialogScenario(PluginDialogScenario.INITIALISING_FAILED);
                        }
                        else
                        {
                            SetDialogScenario(PluginDialogScenario.BROKEN_WAIT);
                        }
                        break;
                    case EnumPluginState.PS_BROKEN:
                        SetDialogScenario(PluginDialogScenario.BROKEN_WAIT);
                        break;
                    case EnumPluginState.PS_RUNNING:
                        SetDialogScenario(PluginDialogScenario.INITIALISING_SUCCEED);
                        break;
                }
            }
        }

        /// <summary>
        /// Actions not listed for the current scenario are ignored, for example OK during
        /// CONNECT_WAIT, or any action in NO_STATE. Connect does not change the scenario here; the
        /// next dialog follows from the listener's state events.
        /// </summary>
        public void HandleDialogsButtonClick(PluginDialogAction childDialogAction)
        {
            lock (lockObject)
            {
                switch (dialogScenario)
                {
                    case PluginDialogScenario.INSTALL_WAIT:
                    case PluginDialogScenario.CONNECT_WAIT:                       
                        switch (childDialogAction)
                        {
                            case PluginDialogAction.CANCEL:                                
                                SetDialogScenario(PluginDialogScenario.NO_STATE);
                                dialogsContainer.Close();                               
                                break;
                            case PluginDialogAction.INITIALISE:
                            case PluginDialogAction.TRY_AGAIN:                              
                                plugin.Connect();
                                break;
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_IN_PROGRESS:                       
                        switch (childDialogAction)
                        {
                            case PluginDialogAction.CANCEL:                              
                                SetDialogScenario(PluginDialogScenario.NO_STATE);                             
                                dialogsContainer.Close();                              
                                break;
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_SUCCEED:                       
                        switch (childDialogAction)
                        {
                            case PluginDialogAction.OK:                               
                                SetDialogScenario(PluginDialogScenario.NO_STATE);                               
                                dialogsContainer.Close();                           
                                break;
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_FAILED:                      
                        switch (childDialogAction)
                        {
                            case PluginDialogAction.DISABLE:
                            case PluginDialogAction.CANCEL:                               
                                SetDialogScenario(PluginDialogScenario.NO_STATE);                               
                                dialogsContainer.Close();                               
                                break;
                            case PluginDialogAction.TRY_AGAIN:
                                plugin.Connect();
                                break;
                        }
                        break;
                    case PluginDialogScenario.BROKEN_WAIT:                       
                        switch (childDialogAction)
                        {
                            case PluginDialogAction.CANCEL:
                                SetDialogScenario(PluginDialogScenario.NO_STATE);
                                dialogsContainer.Close();
                                break;
                            case PluginDialogAction.TRY_AGAIN:
                                plugin.Connect();
                                break;
                        }
                        break;
                    case PluginDialogScenario.DISCONNECT:                       
                        switch (childDialogAction)
                        {
                            case PluginDialogAction.CANCEL:
                                SetDialogScenario(PluginDialogScenario.NO_STATE);
                                dialogsContainer.Close();
                                break;
                            case PluginDialogAction.DISCONNECT:
                                // Disconnect is requested before closing, and no listener event is
                                // waited for here.
                                plugin.Disconnect();
                                SetDialogScenario(PluginDialogScenario.NO_STATE);
                                dialogsContainer.Close();
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the scenario, then builds a new view for it, also when the scenario is unchanged.
        /// NO_STATE only sets the property and adds no view.
        /// </summary>
        private void SetDialogScenario(PluginDialogScenario scenario)
        {
            lock (lockObject)
            {
                this.DialogScenario = scenario;
                switch (scenario)
                {
                    case PluginDialogScenario.INSTALL_WAIT:
                        Plugins.View.InstallDialog installDialog = new Plugins.View.InstallDialog();
                        installDialog.setDataModel(this);
                        dialogsContainer.AddDialogControlIntoContainer(installDialog);
                        break;
                    case PluginDialogScenario.CONNECT_WAIT:
                        View.ConnectDialog connectDialog = new View.ConnectDialog();
                        connectDialog.setDataModel(this);
                        dialogsContainer.AddDialogControlIntoContainer(connectDialog);
                        break;
                    case PluginDialogScenario.BROKEN_WAIT:
                        View.BrokenDialog brokenDialog = new View.BrokenDialog();
                        brokenDialog.setDataModel(this);
                        dialogsContainer.AddDialogControlIntoContainer(brokenDialog);
                        break;
                    case PluginDialogScenario.INITIALISING_IN_PROGRESS:
                        Plugins.View.InitialisingInProgressDialog initialisingInProgressDialog = new Plugins.View.InitialisingInProgressDialog();
                        initialisingInProgressDialog.setDataModel(this);
                        dialogsContainer.AddDialogControlIntoContainer(initialisingInProgressDialog);
                        break;
                    case PluginDialogScenario.INITIALISING_SUCCEED:
                        Plugins.View.InitialisingSucceedDialog initialisingSucceedDialog = new Plugins.View.InitialisingSucceedDialog();
                        initialisingSucceedDialog.setDataModel(this);
                        dialogsContainer.AddDialogControlIntoContainer(initialisingSucceedDialog);
                        break;
                    case PluginDialogScenario.INITIALISING_FAILED:
                        Plugins.View.InitialisingFailedDialog initialisingFailedDialog = new Plugins.View.InitialisingFailedDialog();
                        initialisingFailedDialog.setDataModel(this);
                        dialogsContainer.AddDialogControlIntoContainer(initialisingFailedDialog);
                        break;
                    case PluginDialogScenario.DISCONNECT:
                        View.DisconnectDialog disconnectDialog = new View.DisconnectDialog();
                        disconnectDialog.setDataModel(this);
                        dialogsContainer.AddDialogControlIntoContainer(disconnectDialog);
                        break;
                }
            }
        }
    }
}
