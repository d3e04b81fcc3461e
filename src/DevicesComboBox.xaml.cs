/*
 * Shows a filtered list of devices in a combo box and keeps the bindable SelectedDevice in step
 * with the selected entry. Each entry is wrapped in an Item, so the list can also hold an optional
 * leading entry standing for no device, then a separator and an edit-devices entry at the end.
 * Changing Devices or CanBeNull rebuilds the list and reapplies the selected device. Picking the
 * edit entry restores the previous choice and opens a DeviceConfigPopup. The changingSelection
 * flag stops the two directions of syncing from triggering each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CytaRo.MediaManager.DeviceConfig;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls;

namespace CytaRo
{
    public partial class DevicesComboBox : WPFComboBox
    {
        /// <summary>
        /// The callback fires only when a new collection is assigned, not when items are added to
        /// or removed from the same collection.
        /// </summary>
        public static readonly DependencyProperty DevicesProperty =
            DependencyProperty.Register(nameof(Devices),
                typeof(IEnumerable<DeviceVm>),
                typeof(DevicesComboBox),
                new((d, _) =>
                {
                    if (d is DevicesComboBox comboBox)
                        comboBox.UpdateItems();
                }));

        /// <summary>
        /// Two-way by default, so choosing an entry writes the device back to the bound source.
        /// </summary>
        public static readonly DependencyProperty SelectedDeviceProperty =
            DependencyProperty.Register(nameof(SelectedDevice),
                typeof(DeviceVm),
                typeof(DevicesComboBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, _) =>
                {
                    if (d is DevicesComboBox comboBox)
                        comboBox.OnSelectedDeviceChanged();
                }));

        /// <summary>
        /// Toggling this rebuilds the list so the no-device entry is added or removed.
        /// </summary>
        public static readonly DependencyProperty CanBeNullProperty =
            DependencyProperty.Register(nameof(CanBeNull),
                typeof(bool),
                typeof(DevicesComboBox),
                new((d, _) =>
                {
                    if (d is DevicesComboBox comboBox)
                        comboBox.UpdateItems();
                }));

        public static readonly DependencyProperty NullTextProperty =
            DependencyProperty.Register(nameof(NullText),
                typeof(string),
                typeof(DevicesComboBox));


        /// <summary>
        /// Shared guard: setting SelectedDevice from the selection fires the property callback, and
        /// setting SelectedItem from the device fires OnSelectionChanged; the flag makes the second
        /// call return at once.
        /// </summary>
        private bool changingSelection;

        /// <summary>
        /// A single popup instance is reused for every edit request.
        /// </summary>
        private readonly DeviceConfigPopup popup = new();


        public DevicesComboBox()
        {
            InitializeComponent();
        }


        public IEnumerable<DeviceVm> Devices
        {
            get => (IEnumerable<DeviceVm>)GetValue(DevicesProperty);
            set => SetValue(DevicesProperty, value);
        }
        
        public DeviceVm SelectedDevice
        {
            get => (DeviceVm)GetValue(SelectedDeviceProperty);
            set => SetValue(SelectedDeviceProperty, value);
        }

        public bool CanBeNull
        {
            get => (bool)GetValue(CanBeNullProperty);
            set => SetValue(CanBeNullProperty, value);
        }

        public string NullText
        {
            get => (string)GetValue(NullTextProperty);
            set => SetValue(NullTextProperty, value);
        }


        private void UpdateItems()
        {
            var devices = Devices;

            // With no Devices the current ItemsSource is left untouched.
            if (devices == null)
                return;

            // For example devices [PC, a type outside PassDevice, TABLET] with CanBeNull true give
            // [no-device, PC, TABLET, Separator, EditDevices].
            var items = devices
                .Where(PassDevice)
                .Select(d => new Item(d)).ToList();

            if (CanBeNull)
                items.Insert(0, new Item(null));

            items.Add(new Item(Type.Separator));
            items.Add(new Item(Type.EditDevices));

            ItemsSource = items;
            // The old Item objects are gone, so the selected device has to be located again in the
            // new list.
            OnSelectedDeviceChanged();
        }

        /// <summary>
        /// Only the six listed device types are shown; every other type is left out of the list.
        /// </summary>
        private static bool PassDevice(DeviceVm deviceVm)
        {
            switch (deviceVm.Type)
            {
                case DeviceTypes.MASS_STORAGE_DEVICE:
                case DeviceTypes.KINDLE_HD:
                case DeviceTypes.MOBILE:
                case DeviceTypes.TABLET:
                case DeviceTypes.SMARTV:
                case DeviceTypes.PC:
                    return true;
            }

            return false;
        }


        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            if (changingSelection)
                return;

            changingSelection = true;

            try
            {
                if (SelectedItem is Item item)
                    switch (item.Type)
                    {
                        case Type.Device:
                            SelectedDevice = item.Device;
                            break;

                        case Type.Original:
                            SelectedDevice = null;
                            break;

                        // Puts back the entry that was just deselected, so the edit entry never
                        // stays selected, then opens the popup; with no earlier selection
                        // FirstOrDefault yields null and the selection clears. The re-entered
                        // OnSelectionChanged returns early, so SelectedDevice is unchanged.
                        case Type.EditDevices:
                            SelectedItem = e.RemovedItems.OfType<Item>().FirstOrDefault();
                            popup.ToggleVisibility(this, true);
                            popup.ReleaseCapture();
                            break;
                    }
            }
            finally
            {
                changingSelection = false;
            }
        }

        private void OnSelectedDeviceChanged()
        {
            if (changingSelection)
                return;

            changingSelection = true;

            try
            {
                // ItemsSource is expected to be the list built by UpdateItems; if this runs before
                // any list exists, the selection is applied later when UpdateItems builds it.
                var items = ItemsSource as List<Item>;

                if (items == null)
                    return;

                // Finds the entry whose device equals SelectedDevice under ==. A device that was
                // filtered out, or a null device when CanBeNull is false, matches nothing and
                // clears the selection.
                SelectedItem = SelectedDevice == null ? items.FirstOrDefault(i => i.Type == Type.Original) : items.FirstOrDefault(i => i.Device == SelectedDevice);
            }
            finally
            {
                changingSelection = false;
            }
        }


        /// <summary>
        /// Wraps a list entry; a real device gets Type Device and null gets Original.
        /// </summary>
        public class Item
        {
            public Item(DeviceVm device)
            {
                Device = device;
                Type = device == null ? Type.Original : Type.Device;
            }

            /// <summary>
            /// Used for Separator and EditDevices entries, whose Device stays null.
            /// </summary>
            public Item(Type type)
            {
                Type = type;
            }


            public DeviceVm Device
            {
                get;
            }

            public Type Type
            {
                get;
            }

            public bool IsSeparator => Type == Type.Separator;
        }

        /// <summary>
        /// Original is the entry for no device, shown first only when CanBeNull is set.
        /// </summary>
        public enum Type
        {
            Original,
            Device,
            Separator,
            EditDevices
        }
    }
}
