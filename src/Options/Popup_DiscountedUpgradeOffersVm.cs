/*
 * Backs the discounted upgrade offers page with the notifier's running state, start and stop
 * commands, and five toggle settings. OnLoadSettings wraps each setting in a ResettableValue whose
 * callback writes the change to CommonConfig, MainWndStatus or the Windows autostart setting.
 * onOpened refreshes the running state and the autostart flag, re-enables the commands and
 * registers this object as a notifier listener, and onClosed unregisters it. The listener
 * callbacks are what turn the commands back on after a start or stop request. The three marketing
 * toggles also fire the static footer hook, so another window can react.
 */
using TormeraComponents;
using ManagedConfig;
using ManagedInterfaces;
using System;
using System.Windows.Input;

namespace CytaRo.Options;

public class Popup_DiscountedUpgradeOffersVm : PageBaseVm, ITormeraNotifierListener
{
    bool enableNotifierCommands = true;
    bool isTormeraTrayRunning = false;
    bool isNotifierAllowed = false;
    /// <summary>
    /// Cached autostart state, read once when the view model is built.
    /// IsRunNotifierOnWindowsStartEnabledChanged compares against it, so the registry-style
    /// Enable/Disable calls happen only on a real change.
    /// </summary>
    bool isAutoStartWithWindowsEnabled = TormeraNotifierUtils.isAutoStartWithWindowsEnabled();

    public Popup_DiscountedUpgradeOffersVm()
    {
        StartNotifierCommand = new RelayCommand(OnStartNotifierCommand);
        StopNotifierCommand = new RelayCommand(OnStopNotifierCommand);
    }

    public void onOpened()
    {
        // Dereferences IsRunNotifierOnWindowsStartEnabled, so OnLoadSettings must have run before
        // the popup is opened or this throws.
        refreshSettingsChangeableInNotifier();
        EnableNotifierCommands = true;
        // Paired with removeListener in onClosed; every open needs a matching close to keep
        // registrations balanced.
        TormeraNotifier.Instance.addListener(this);
    }

    public void onClosed()
    {
        TormeraNotifier.Instance.removeListener(this);
    }

    public bool IsTormeraTrayRunning
    {
        get => isTormeraTrayRunning;
        set => SetAndNotify<bool>(ref isTormeraTrayRunning, value);
    }

    public bool IsNotifierAllowed
    {
        get => isNotifierAllowed;
        set => SetAndNotify<bool>(ref isNotifierAllowed, value);
    }

    public ResettableValue<bool> IsRunNotifierOnWindowsStartEnabled { get; private set; }
    public ResettableValue<bool> IsDisplayNewsletterAndOffersInNotifierEnabled { get; private set; }
    public ResettableValue<bool> IsDisplayNewsletterAndOffersInWindowEnabled { get; private set; }
    public ResettableValue<bool> IsDisplayNewsletterAndOffersInFooterEnabled { get; private set; }
    public ResettableValue<bool> IsDisplayButtonWithOffersEnabled { get; private set; }

    public bool EnableNotifierCommands
    {
        get => enableNotifierCommands;
        set => SetAndNotify(ref enableNotifierCommands, value);
    }

    public ICommand StartNotifierCommand { get; }
    void OnStartNotifierCommand()
    {
        // The buttons stay disabled until a listener callback reports the notifier started or
        // stopped, or until the popup is opened again. Those are the only places that re-enable them.
        EnableNotifierCommands = false;
        TormeraNotifier.Instance.StartTormeraNotifier();
    }

    public ICommand StopNotifierCommand { get; }
    void OnStopNotifierCommand()
    {
        // Same disable-until-callback rule as the start command.
        EnableNotifierCommands = false;
        TormeraNotifier.Instance.StopTormeraNotifier();
    }

    public override void OnLoadSettings()
    {
        // Read once per load, not on each open, unlike the running state and autostart flag.
        IsNotifierAllowed = TormeraInfo.Instance.IsNotifierAllowed;

        IsRunNotifierOnWindowsStartEnabled = new ResettableValue<bool>(
            isAutoStartWithWindowsEnabled, true, (obj) => { IsRunNotifierOnWindowsStartEnabledChanged(obj); });
        IsDisplayNewsletterAndOffersInNotifierEnabled = new ResettableValue<bool>(
            CommonConfig.Instance.MarketingTormeraNotifier, true, (obj) => { IsDisplayNewsletterAndOffersInNotifierEnabledChanged(obj); });
        IsDisplayNewsletterAndOffersInWindowEnabled = new ResettableValue<bool>(
            CommonConfig.Instance.MarketingTormeraStartEnd, true, (obj) => { IsDisplayNewsletterAndOffersInWindowEnabledChanged(obj); });
        IsDisplayNewsletterAndOffersInFooterEnabled = new ResettableValue<bool>(
            CommonConfig.Instance.MarketingTormeraFooter, true, (obj) => { IsDisplayNewsletterAndOffersInFooterEnabledChanged(obj); });
        IsDisplayButtonWithOffersEnabled = new ResettableValue<bool>(
            MainWndStatus.Instance.IsUpgradeButtonAllowedInOptions, true, (obj) => { IsDisplayButtonWithOffersEnabledChanged(obj); });

        // Must stay after the wrappers are created, because RefreshNotifierOnWindowsStartSetting
        // writes into IsRunNotifierOnWindowsStartEnabled.
        refreshSettingsChangeableInNotifier();
    }

    /// <summary>
    /// Null unless assigned elsewhere, and the ?.Invoke calls then do nothing. The three marketing
    /// callbacks fire it; the upgrade button callback does not.
    /// </summary>
    public static Action notifyMainWndFooter_StateChanged = null;

    void IsRunNotifierOnWindowsStartEnabledChanged(bool value)
    {
        // Setting the same value again is ignored. A changed value updates the cache first and
        // then turns autostart on or off.
        if (isAutoStartWithWindowsEnabled != value)
        {
            isAutoStartWithWindowsEnabled = value;

            if (value)
                TormeraNotifierUtils.EnableAutoStartWithWindows();
            else
                TormeraNotifierUtils.DisableAutoStartWithWindows();
        }
    }

    void RefreshNotifierOnWindowsStartSetting()
    {
        // Reads the live system state instead of the cached field, so changes made outside this
        // page show up when the popup opens.
        IsRunNotifierOnWindowsStartEnabled.Value = TormeraNotifierUtils.isAutoStartWithWindowsEnabled();
    }

    void refreshSettingsChangeableInNotifier()
    {
        IsTormeraTrayRunning = TormeraNotifierUtils.IsNotifierRunning();
        RefreshNotifierOnWindowsStartSetting();
    }

    void IsDisplayNewsletterAndOffersInNotifierEnabledChanged(bool obj)
    {
        CommonConfig.Instance.MarketingTormeraNotifier = obj;
        notifyMainWndFooter_StateChanged?.Invoke();
    }

    void IsDisplayNewsletterAndOffersInWindowEnabledChanged(bool obj)
    {
        CommonConfig.Instance.MarketingTormeraStartEnd = obj;
        notifyMainWndFooter_StateChanged?.Invoke();
    }

    void IsDisplayNewsletterAndOffersInFooterEnabledChanged(bool obj)
    {
        CommonConfig.Instance.MarketingTormeraFooter = obj;
        notifyMainWndFooter_StateChanged?.Invoke();
    }

    void IsDisplayButtonWithOffersEnabledChanged(bool obj)
    {
        MainWndStatus.Instance.IsUpgradeButtonAllowedInOptions = obj;
    }

    /// <summary>
    /// Also re-enables the buttons after a start request, and marks the tray as running.
    /// </summary>
    void ITormeraNotifierListener.onTormeraNotifierStarted()
    {
        EnableNotifierCommands = true;
        IsTormeraTrayRunning = true;
    }

    void ITormeraNotifierListener.onTormeraNotifierStopped()
    {
        EnableNotifierCommands = true;
        IsTormeraTrayRunning = false;
    }
}
