/*
 * Runs a step-by-step plugin connect or disconnect dialog flow. It maps each plugin state reported
 * by the shared MultiPluginsViewModel to a dialog scenario, creates the matching dialog control,
 * binds it to this object and places it in the container. Button presses come back through
 * HandleDialogsButtonClick, which either calls Connect or Disconnect on the plugin or resets to
 * NO_STATE and closes the container. LoadDialogScenarioDueToThePluginState sets the first
 * scenario, and connect-mode instances subscribe to state events in the constructor and
 * unsubscribe in Dispose. Every transition runs under lockObject.
 */
using CytaRo.Plugins.Model;
using CytaRo.Plugins.View;
using ManagedConfig;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;

namespace CytaRo.Plugins.ViewModel
{
    public class PluginDialogsViewModel : BindableObject
    {
        private PluginDialogsContainer dialogsContainer;

        private PluginDialogScenario dialogScenario;
        /// <summary>
        /// When set, the matching scenario in SetDialogScenario acts as if the user pressed the
        /// button instead of showing a dialog: CONNECT for CONNECT_WAIT and DISCONNECT for
        /// DISCONNECT. SkipOtherDialogs presses OK for INITIALISING_SUCCEED, the only scenario here
        /// that reads it.
        /// </summary>
        public bool SkipConnectDialog { get; set; }
        public bool SkipDisconnectDialog { get; set; }
        public bool SkipOtherDialogs { get; set; }
        /// <summary>
        /// Besides notifying bindings, the current value is read when mapping Disabled or Broken,
        /// to tell a failure during initialisation apart from a plain connect or broken wait.
        /// </summary>
        public PluginDialogScenario DialogScenario { get => dialogScenario; private set => SetAndNotify(ref dialogScenario, value); }

        private ILocalPlayerPluginManaged plugin;
        public ILocalPlayerPluginManaged Plugin { get => plugin; private set => SetAndNotify(ref plugin, value); }

        private string pluginName = String.Empty;
        public string PluginName { get => pluginName; private set => SetAndNotify(ref pluginName, value); }

        /// <summary>
        /// Last state received through the state-change event; it starts at the enum's default
        /// value, and a first event carrying that same value causes no transition.
        /// </summary>
        private EnumPluginState pluginState;
        /// <summary>
        /// C# lock is reentrant on one thread, which this class relies on: SetDialogScenario can
        /// call HandleDialogsButtonClick, which calls SetDialogScenario again while the lock is
        /// held.
        /// </summary>
        private object lockObject = new Object();

        /// <summary>
        /// Used to drop state events that belong to other plugins.
        /// </summary>
        private uint pluginId = 0;
        private bool isConnectDialog = false;

        private EnumPluginConnectMode connectMode;


        /// <summary>
        /// Fields are assigned directly, so Plugin raises no change notification here. With a null
        /// plugin, the name stays empty, the id stays 0 and nothing subscribes.
        /// </summary>
        public PluginDialogsViewModel(PluginDialogsContainer dialogsContainer, ILocalPlayerPluginManaged plugin, bool isConnectDialog, EnumPluginConnectMode connectMode)
        {
            this.dialogsContainer = dialogsContainer;
            this.plugin = plugin;
            this.isConnectDialog = isConnectDialog;
            this.connectMode = connectMode;

            if (plugin != null)
            {
                PluginName = plugin.GetName();

                pluginId = plugin.GetPluginId();
                if (isConnectDialog)
                {
                    // Only connect dialogs follow live state changes; the disconnect flow never
                    // needs them.
                    PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.OnManagedPluginStateChanged += MultiPluginsViewModel_OnManagedPluginStateChanged;
                }
            }
        }

        /// <summary>
        /// Unsubscribes under the same conditions as the constructor subscribed. Any exception
        /// while reaching the shared view model is swallowed, so Dispose itself does not throw.
        /// </summary>
        public void Dispose()
        {
            if (plugin != null)
            {
                if (isConnectDialog)
                {
                    try
                    {
                        PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.OnManagedPluginStateChanged -= MultiPluginsViewModel_OnManagedPluginStateChanged;
                    }   
                    catch { }
                }
            }
        }

        private void MultiPluginsViewModel_OnManagedPluginStateChanged(EnumPluginState state, string pluginName, uint pluginId)
        {
            // Events for other plugin ids are ignored; matching ones are marshalled through
            // UIDispatcher.Invoke so that dialog controls are created on the UI dispatcher.
            if (this.pluginId == pluginId)
                UIDispatcher.Invoke(() => ChangePluginState(state));
        }

        /// <summary>
        /// Drops repeated states, so a second identical event does not rebuild the same dialog.
        /// </summary>
        private void ChangePluginState(EnumPluginState newPluginState)
        {
            lock (lockObject)
            {
                if (pluginState != newPluginState)
                {
                    pluginState = newPluginState;
                    SetDialogScenarioDueToThePluginState(pluginState);
                }
            }
        }

        /// <summary>
        /// For a connect dialog, the first scenario comes from the plugin's current state, queried
        /// directly, so the plugin must be non-null on this path. The pluginState field is not
        /// updated here, so a later event with that same state still runs the mapping once.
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
        /// The parameter hides the field of the same name. For example, Initialising gives
        /// INITIALISING_IN_PROGRESS; a following Disabled then gives INITIALISING_FAILED, whereas
        /// Disabled from CONNECT_WAIT gives CONNECT_WAIT again and adds a fresh ConnectDialog.
        /// States not listed leave the scenario unchanged.
        /// </summary>
        private void SetDialogScenarioDueToThePluginState(EnumPluginState pluginState)
        {
            lock (lockObject)
            {
				switch (pluginState)
				{
					case EnumPluginState.Off:
						SetDialogScenario(PluginDialogScenario.INSTALL_WAIT);
						break;
					case EnumPluginState.Disabled:
						if (DialogScenario == PluginDialogScenario.INITIALISING_IN_PROGRESS)
							SetDialogScenario(PluginDialogScenario.INITIALISING_FAILED);
						else
							SetDialogScenario(PluginDialogScenario.CONNECT_WAIT);
						break;
					case EnumPluginState.Problem:
						SetDialogScenario(PluginDialogScenario.CONNECT_WAIT);
						break;
					case EnumPluginState.Initialising:
					case EnumPluginState.AppDetected:
						SetDialogScenario(PluginDialogScenario.INITIALISING_IN_PROGRESS);
						break;
					case EnumPluginState.Broken:
						if (DialogScenario == PluginDialogScenario.INITIALISING_IN_PROGRESS)
							SetDialogScenario(PluginDialogScenario.INITIALISING_FAILED);
						else
							SetDialogScenario(PluginDialogScenario.BROKEN_WAIT);
						break;
					case EnumPluginState.Connected:
						SetDialogScenario(PluginDialogScenario.INITIALISING_SUCCEED);
						break;
				}
			}
        }

        /// <summary>
        /// Only the listed pairs of scenario and action do anything; any other action, or any
        /// action in NO_STATE, falls through and is ignored. Setting NO_STATE before closing marks
        /// the flow as finished.
        /// </summary>
        public void HandleDialogsButtonClick(PluginDialogAction childDialogAction)
        {
            lock (lockObject)
            {
                switch (dialogScenario)
                {
                    case PluginDialogScenario.INSTALL_WAIT:
                    case PluginDialogScenario.CONNECT_WAIT:
                        {
                            switch (childDialogAction)
                            {
                                case PluginDialogAction.CANCEL:
                                    SetDialogScenario(PluginDialogScenario.NO_STATE);
                                    dialogsContainer.Close();
                                    return;
                                case PluginDialogAction.CONNECT:
                                case PluginDialogAction.TRY_AGAIN:
                                    // The scenario is left unchanged here; the next one arrives
                                    // later through the state-change event as the plugin moves
                                    // through its states.
                                    plugin.Connect(this.connectMode);
                                    return;
                            }
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_IN_PROGRESS:
                        {
                            switch (childDialogAction)
                            {
                                case PluginDialogAction.CANCEL:
                                    SetDialogScenario(PluginDialogScenario.NO_STATE);
                                    dialogsContainer.Close();
                                    return;
                            }
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_SUCCEED:
                        {
                            switch (childDialogAction)
                            {
                                case PluginDialogAction.OK:
                                    SetDialogScenario(PluginDialogScenario.NO_STATE);
                                    dialogsContainer.Close();
                                    return;
                            }
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_FAILED:
                        {
                            switch (childDialogAction)
                            {
                                case PluginDialogAction.CANCEL:
                                case PluginDialogAction.DISABLE:
                                    SetDialogScenario(PluginDialogScenario.NO_STATE);
                                    dialogsContainer.Close();
                                    return;
                                case PluginDialogAction.TRY_AGAIN:
                                    plugin.Connect(this.connectMode);
                                    return;
                            }
                        }
                        break;
                    case PluginDialogScenario.BROKEN_WAIT:
                        {
                            switch (childDialogAction)
                            {
                                case PluginDialogAction.CANCEL:
                                    SetDialogScenario(PluginDialogScenario.NO_STATE);
                                    dialogsContainer.Close();
                                    return;
                                case PluginDialogAction.TRY_AGAIN:
                                    plugin.Connect(this.connectMode);
                                    return;
                            }
                        }
                        break;
                    case PluginDialogScenario.DISCONNECT:
                        {
                            switch (childDialogAction)
                            {
                                case PluginDialogAction.CANCEL:
                                    SetDialogScenario(PluginDialogScenario.NO_STATE);
                                    dialogsContainer.Close();
                                    return;
                                case PluginDialogAction.DISCONNECT:
                                    // Unlike connect, disconnect does not wait for a state event:
                                    // the container closes right after the call.
                                    plugin.Disconnect();
                                    SetDialogScenario(PluginDialogScenario.NO_STATE);
                                    dialogsContainer.Close();
                                    return;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// DialogScenario is set before any dialog is shown. A skip flag relies on this order,
        /// because the simulated click is dispatched on the new scenario. Each call creates a new
        /// dialog control instance.
        /// </summary>
        private void SetDialogScenario(PluginDialogScenario scenario)
        {
            lock (lockObject)
            {
                DialogScenario = scenario;

                switch (scenario)
                {
                    case PluginDialogScenario.INSTALL_WAIT:
                        {
                            InstallDialog dialog = new InstallDialog();
                            dialog.setDataModel(this);
                            dialogsContainer.AddDialogControlIntoContainer(dialog);
                        }
                        break;
                    case PluginDialogScenario.CONNECT_WAIT:
                        {
                            if (SkipConnectDialog)
                            {
                                // DialogScenario is already CONNECT_WAIT at this point, so this
                                // reaches the CONNECT branch and calls plugin.Connect without
                                // showing anything.
                                HandleDialogsButtonClick(PluginDialogAction.CONNECT);
                            }
                            else
                            {
                                ConnectDialog dialog = new ConnectDialog();
                                dialog.setDataModel(this);
                                dialogsContainer.AddDialogControlIntoContainer(dialog);
                            }
                        }
                        break;
                    case PluginDialogScenario.BROKEN_WAIT:
                        {
                            BrokenDialog dialog = new BrokenDialog();
                            dialog.setDataModel(this);
                            dialogsContainer.AddDialogControlIntoContainer(dialog);
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_IN_PROGRESS:
                        {
                            InitialisingInProgressDialog dialog = new InitialisingInProgressDialog();
                            dialog.setDataModel(this);
                            dialogsContainer.AddDialogControlIntoContainer(dialog);
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_SUCCEED:
                        {
                            // Mark that plugin was successfully connected on current instance
                            CommonConfig.Instance.LocalPluginSuccessfullyConnected = true;

                            if (SkipOtherDialogs)
                            {
                                // OK in INITIALISING_SUCCEED sets NO_STATE and closes the
                                // container, so a successful connect finishes silently.
                                HandleDialogsButtonClick(PluginDialogAction.OK);
                            }
                            else
                            {
                                InitialisingSucceedDialog dialog = new InitialisingSucceedDialog();
                                dialog.setDataModel(this);
                                dialogsContainer.AddDialogControlIntoContainer(dialog);
                            }
                        }
                        break;
                    case PluginDialogScenario.INITIALISING_FAILED:
                        {
                            // Mark that plugin was not successfully connected on current instance
                            CommonConfig.Instance.LocalPluginSuccessfullyConnected = false;

                            InitialisingFailedDialog dialog = new InitialisingFailedDialog();
                            dialog.setDataModel(this);
                            dialogsContainer.AddDialogControlIntoContainer(dialog);
                        }
                        break;
                    case PluginDialogScenario.DISCONNECT:
                        {
                            if (SkipDisconnectDialog)
                            {
                                // With this flag, the whole disconnect flow runs without UI:
                                // Disconnect is called, the scenario becomes NO_STATE and the
                                // container closes.
                                HandleDialogsButtonClick(PluginDialogAction.DISCONNECT);
                            }
                            else
                            {
                                DisconnectDialog dialog = new DisconnectDialog();
                                dialog.setDataModel(this);
                                dialogsContainer.AddDialogControlIntoContainer(dialog);
                            }
                        }
                        break;
                }
            }
        }
    }
}
