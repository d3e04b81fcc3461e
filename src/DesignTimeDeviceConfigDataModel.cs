/*
 * Design-time device configuration: a non-empty model with a current device and sample entries in
 * the current-action, configured, new and export-only device lists. A shared helper builds each
 * entry, and a second helper also adds it to its list.
 */
using MOP;
using ManagedInterfaces;

namespace CytaRo
  {
  /// <summary>
  /// Design-time data model used to set initial data for device configuration (usually used in design-time mode)
  /// </summary>
  public class DesignTimeDeviceConfigDataModel : DeviceConfigDataModel
    {
    public DesignTimeDeviceConfigDataModel()
    {
      EmptyText = "No device here";
      IsEmpty = false;
      // The current device is built but added to no list, and it is created disabled with
      // IsCurrent false.
      CurrentDevice = createDeviceItem("PC", "", EGroupTabMoDeviceIcon.scRecordsEditing, false, false);

      addDeviceItem(CurrentDeviceActions, "Rescan content", "", EGroupTabMoDeviceIcon.scRecordsGuideService, true, false);
      addDeviceItem(CurrentDeviceActions, "Configure filenames / folders", "", EGroupTabMoDeviceIcon.scFolderPreferences, true, false);
      addDeviceItem(CurrentDeviceActions, "Eject device", "", EGroupTabMoDeviceIcon.scEdit, true, false);

      // This is the only entry marked current; the next configured entry is created disabled.
      addDeviceItem(ConfiguredDevices, "Strato", "norisor norisor norisor norisor norisor norisor", EGroupTabMoDeviceIcon.scPlayer, true, true);
      addDeviceItem(ConfiguredDevices, "Disabled usb", "not avail now", EGroupTabMoDeviceIcon.scPlaylists, false, false);
      addDeviceItem(ConfiguredDevices, "Windows OneDrive", "unu conduce fereastra", EGroupTabMoDeviceIcon.scPlayer, true, false);
      addDeviceItem(ConfiguredDevices, "Google Play", "jucarii google",       EGroupTabMoDeviceIcon.scPlayer, true, false);

      addDeviceItem(NewDevices, "Android Smartphone, Tablet...", "", EGroupTabMoDeviceIcon.scRecords, true, false);
      addDeviceItem(NewDevices, "iPhone, iPad...", "", EGroupTabMoDeviceIcon.scRecords, true, false);
      addDeviceItem(NewDevices, "Cloud storage...", "Store in internet", EGroupTabMoDeviceIcon.scRecordings, true, false);
      addDeviceItem(NewDevices, "USB device, SD card...", "USB device you carry with you :)", EGroupTabMoDeviceIcon.scRecords, true, false);
      addDeviceItem(NewDevices, "Media collection...", "Local folder or NAS", EGroupTabMoDeviceIcon.scMyMusic, true, false);
      addDeviceItem(NewDevices, "Tormera Anywhere...", "Remote access to your collection", EGroupTabMoDeviceIcon.scMusicPlayer, true, false);

      addDeviceItem(ExportOnlyDevices, "CD Burner", "", EGroupTabMoDeviceIcon.scRadioHistory, true, false);
      addDeviceItem(ExportOnlyDevices, "Ringtone creator", "", EGroupTabMoDeviceIcon.scRadio, true, false);
      addDeviceItem(ExportOnlyDevices, "iTunes", "", EGroupTabMoDeviceIcon.scMediaCd, true, false);
      addDeviceItem(ExportOnlyDevices, "Windows media", "", EGroupTabMoDeviceIcon.scLicenseTransfer, true, false);
      addDeviceItem(ExportOnlyDevices, "Winamp", "", EGroupTabMoDeviceIcon.scGetAccelerators, true, false);
      addDeviceItem(ExportOnlyDevices, "VLC", "", EGroupTabMoDeviceIcon.scMyDevices, true, false);
      }

    private DeviceConfigItem createDeviceItem(string name, string desc, EGroupTabMoDeviceIcon type, bool isEnabled, bool isCurrent = false)
      {
      DeviceConfigItem item = new DeviceConfigItem();
      item.Name = name;
      item.Description = desc;
      // The icon index is twice the enum value, so every index is even. Example: an enum value of
      // 3 gives 6.
      item.IconIndex = 2* (int)type;
      item.IsEnabled = isEnabled;
      item.IsCurrent = isCurrent;
      return item;
      }

    /// <summary>
    /// Creates the item and appends it to the given list; isCurrent defaults to false.
    /// </summary>
    private void addDeviceItem(DeviceConfigItemList list, string name, string desc, EGroupTabMoDeviceIcon type, bool isEnabled, bool isCurrent = false)
      {
      DeviceConfigItem item = createDeviceItem(name, desc, type, isEnabled, isCurrent);
      list.Add(item);
      }
    }
  }
