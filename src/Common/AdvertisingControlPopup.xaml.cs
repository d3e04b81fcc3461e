/*
 * Shows a popup that takes the user through choosing a phone type and shows titles for the current
 * view and step. Dependency properties hold the state, and XAML bindings read it. Changing View,
 * picking a phone, or loading in simple mode each lead to RefreshText, which sets the titles.
 * Device changes come from two sources: the messenger and the device manager's DevicesChanged
 * event. Both lead to OnDevicesChanged, which sets IsUSBConnectButtonVisible.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using TormeraComponents.Utils;
using GalaSoft.MvvmLight.Messaging;
using MediaManager;
using MediaManager.DeviceConfig;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.Common;

public partial class AdvertisingControlPopup : UserControl
{
    /// <summary>
    /// The change callback recomputes the titles whenever View changes. The default is Music.
    /// </summary>
    public static readonly DependencyProperty ViewProperty =
        DependencyProperty.Register("View", typeof(AdvertisingControl.ViewType), typeof(AdvertisingControlPopup),
            new PropertyMetadata(AdvertisingControl.ViewType.Music, (d, e) => { (d as AdvertisingControlPopup).RefreshText(); }));
    public static readonly DependencyProperty IsSimpleModeProperty =
        DependencyProperty.Register("IsSimpleMode", typeof(bool), typeof(AdvertisingControlPopup));
    public static readonly DependencyProperty IsStepTwoProperty =
        DependencyProperty.Register("IsStepTwo", typeof(bool), typeof(AdvertisingControlPopup));
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register("Title", typeof(string), typeof(AdvertisingControlPopup));
    public static readonly DependencyProperty SecondaryTitleProperty =
        DependencyProperty.Register("SecondaryTitle", typeof(string), typeof(AdvertisingControlPopup));
    public static readonly DependencyProperty IsAndroidProperty =
        DependencyProperty.Register("IsAndroid", typeof(bool), typeof(AdvertisingControlPopup));
    /// <summary>
    /// This is registered under the name "IsUSBConnectButtonVisible", which matches the property
    /// wrapper below, so bindings use that name rather than the field's name.
    /// </summary>
    public static readonly DependencyProperty IsAnyWpdDeviceConnectedProperty =
        DependencyProperty.Register("IsUSBConnectButtonVisible", typeof(bool), typeof(AdvertisingControlPopup));
    public static readonly DependencyProperty IsMusicTabProperty =
        DependencyProperty.Register("IsMusicTab", typeof(bool), typeof(AdvertisingControlPopup));

    public AdvertisingControlPopup()
    {
        this.InitializeComponent();
        // Each UsbMediaDetector message re-evaluates the USB button after a 500 ms delay. The
        // direct call on the next line sets the button's initial state.
        Messenger.Default.Register<UsbMediaDetector>(this, (args) => DelayHelper.Delay(500, OnDevicesChanged));
        OnDevicesChanged();
    }

    public AdvertisingControl.ViewType View
    {
        get { return (AdvertisingControl.ViewType)GetValue(ViewProperty); }
        set { SetValue(ViewProperty, value); }
    }

    public bool IsSimpleMode
    {
        get { return (bool)GetValue(IsSimpleModeProperty); }
        set { SetValue(IsSimpleModeProperty, value); }
    }
    
    public bool IsStepTwo
    {
        get { return (bool)GetValue(IsStepTwoProperty); }
        set { SetValue(IsStepTwoProperty, value); }
    }
    
    public string Title
    {
        get { return (string)GetValue(TitleProperty); }
        set { SetValue(TitleProperty, value); }
    }
    
    public string SecondaryTitle
    {
        get { return (string)GetValue(SecondaryTitleProperty); }
        set { SetValue(SecondaryTitleProperty, value); }
    }

    public bool IsAndroid
    {
        get { return (bool)GetValue(IsAndroidProperty); }
        set { SetValue(IsAndroidProperty, value); }
    }

    public bool IsUSBConnectButtonVisible
    {
        get { return (bool)GetValue(IsAnyWpdDeviceConnectedProperty); }
        set { SetValue(IsAnyWpdDeviceConnectedProperty, value); }
    }
    
    public bool IsMusicTab
    {
        get { return (bool)GetValue(IsMusicTabProperty); }
        set { SetValue(IsMusicTabProperty, value); }
    }

    private void root_Loaded(object sender, RoutedEventArgs e)
    {
        // The handler is removed before it is added, so if Loaded fires more than once the handler
        // is still attached only once.
        MoManager.Instance.DeviceManager.DevicesChanged -= DeviceManager_DevicesChanged;
        MoManager.Instance.DeviceManager.DevicesChanged += DeviceManager_DevicesChanged;

        // Simple mode skips phone selection and goes straight to step two of the Broadcast view.
        // Setting View here already triggers RefreshText through the property callback.
        if (IsSimpleMode)
        {
            IsStepTwo = true;
            View = AdvertisingControl.ViewType.Broadcast;
        }

        RefreshText();
    }
    
    private void root_Unloaded(object sender, RoutedEventArgs e)
    {
        MoManager.Instance.DeviceManager.DevicesChanged -= DeviceManager_DevicesChanged;
    }

    private void DeviceManager_DevicesChanged(object sender, EventArgs e)
    {
        this.OnDevicesChanged();
    }

    private void OnDevicesChanged()
    {
        // Looks for any removable storage device that is not yet configured.
        var showConnectUSBbutton = MoManager.Instance.DeviceManager.DeviceEditorVm.UsbDevicesView
           .OfType<RemovabeDeviceInfo>()
           .Any(d => d.Type == RemovableDeviceTypes.Storage && !d.IsConfigured);
        // The property is set through UIDispatcher because it must be set on the control's thread.
        // The button shows if an unconfigured storage device exists or if no device is
        // MtpIpodClassic. With no devices at all, All returns true, so the button shows.
        UIDispatcher.BeginInvoke(new Action(() =>  this.IsUSBConnectButtonVisible = showConnectUSBbutton || MoManager.Instance.DeviceManager.AllDevices.All(d => d.Type != global::MediaManager.Model.DeviceTypes.MtpIpodClassic)));
    }

    /// <summary>
    /// For example, Music view, step two, Android gives Titles3 and Titles6. Music view, step one
    /// gives Titles5 and an empty secondary title. Any other view gives Titles1 or Titles2,
    /// depending on the step, with an empty secondary title.
    /// </summary>
    private void RefreshText()
    {
        IsMusicTab = View == AdvertisingControl.ViewType.Music;

        if (!IsMusicTab)
        {
            this.Title = IsStepTwo ? "DeviceConfig_ToMyPhone_Titles1".GetStringResource() : "DeviceConfig_ToMyPhone_Titles2".GetStringResource();
            this.SecondaryTitle = "";
        }
        else
        {
            this.Title = (IsStepTwo ? (IsAndroid ? "DeviceConfig_ToMyPhone_Titles3".GetStringResource() : "DeviceConfig_ToMyPhone_Titles4".GetStringResource()) 
                : "DeviceConfig_ToMyPhone_Titles5".GetStringResource());
            this.SecondaryTitle = IsStepTwo ? (IsAndroid ? "DeviceConfig_ToMyPhone_Titles6".GetStringResource() : "DeviceConfig_ToMyPhone_Titles7".GetStringResource()) : "";
        }
    }
    
    private void ChoosePhoneType_Click(object sender, RoutedEventArgs e)
    {
        if ((sender as FrameworkElement) is FrameworkElement uiSender)
        {     
            var tag = uiSender.Tag as string;

            // A null tag does nothing. A tag other than "Android" or "Apple" keeps the previous
            // IsAndroid value but still moves to step two.
            if (tag != null)
            {
                switch (tag)
                {
                    case "Android":
                        IsAndroid = true;
                        break;
                    case "Apple":
                        IsAndroid = false;
                        break;
                }

                IsStepTwo = true;
                // RefreshText is called explicitly because IsStepTwo and IsAndroid have no change
                // callbacks.
                RefreshText();
            }
        }
    }

    private void Hyperlink_RequestNavigate_GoToWebsite(object sender, RequestNavigateEventArgs e)
    {
        BrowsingHelper.openStaticLink(e.Uri.AbsoluteUri);
        // Marking the event handled stops the Hyperlink's default navigation after BrowsingHelper
        // has opened the link.
        e.Handled = true;
    }

    private void USBButton_Click(object sender, RoutedEventArgs e)
    {
        // Broadcasts TapIpodTouch as a NewDeviceType message for any messenger listener.
        Messenger.Default.Send(NewDeviceType.TapIpodTouch);
    }
}
