/*
 * A templated control that shows one device's name and icon and acts as a drop target for copying
 * files onto that device. Setting Device binds Text to the device's Name and IconBrush to a brush
 * converted from its ColorIndex. Icon is computed once from the device. A drag-drop manager
 * attached in the constructor accepts files onto the device and rejects other drops. On drop, it
 * queues a background copy of the files that are not already there.
 */
using CytaRo.MediaManager.Converters;
using DragDropManager;
using MediaManager;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class DeviceControl : Control
    {
        /// <summary>
        /// Bound to the device's Name whenever Device changes.
        /// </summary>
        public static readonly DependencyProperty TextProperty
            = DependencyProperty.Register("Text", typeof(string), typeof(DeviceControl));
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public static readonly DependencyProperty IconProperty
            = DependencyProperty.Register("Icon", typeof(object), typeof(DeviceControl));
        public object Icon
        {
            get
            {
                return GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public static readonly DependencyProperty IsTextVisibleProperty
            = DependencyProperty.Register("IsTextVisible", typeof(bool), typeof(DeviceControl), new PropertyMetadata(true));
        public bool IsTextVisible
        {
            get
            {
                return (bool)GetValue(IsTextVisibleProperty);
            }
            set
            {
                SetValue(IsTextVisibleProperty, value);
            }
        }


        /// <summary>
        /// Defaults to 20.0.
        /// </summary>
        public static readonly DependencyProperty IconSizeProperty
            = DependencyProperty.Register("IconSize", typeof(double), typeof(DeviceControl), new PropertyMetadata(20.0));

        public double IconSize
        {
            get
            {
                return (double)GetValue(IconSizeProperty);
            }
            set
            {
                SetValue(IconSizeProperty, value);
            }
        }


        /// <summary>
        /// Defaults to a margin of 3 on every side.
        /// </summary>
        public static readonly DependencyProperty IconMarginProperty
            = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(DeviceControl), new PropertyMetadata(new Thickness(3)));

        public Thickness IconMargin
        {
            get
            {
                return (Thickness)GetValue(IconMarginProperty);
            }
            set
            {
                SetValue(IconMarginProperty, value);
            }
        }

        /// <summary>
        /// The change callback rebuilds the Text, Icon and IconBrush values for the new device.
        /// </summary>
        public static readonly DependencyProperty DeviceProperty
            = DependencyProperty.Register("Device", typeof(DeviceVm), typeof(DeviceControl), new PropertyMetadata(null, (d,e) => (d as DeviceControl).OnDeviceChanged()));
        public DeviceVm Device
        {
            get
            {
                return (DeviceVm)GetValue(DeviceProperty);
            }
            set
            {
                SetValue(DeviceProperty, value);
            }
        }

        /// <summary>
        /// Text and IconBrush are bindings and follow later changes to Name and ColorIndex. Icon is
        /// a one-time value taken here and only changes when Device is set again.
        /// </summary>
        private void OnDeviceChanged()
        {
            var device = Device;
            this.SetBinding(TextProperty, new Binding(nameof(DeviceVm.Name)) { Source = device });
            Icon = GetDeviceGeometryConverter.GetIcon(device);
            this.SetBinding(IconBrushProperty, new Binding(nameof(DeviceVm.ColorIndex)) { Source = device, Converter = new GetDeviceBrushConverter() });
        }

        public DeviceControl()
        {
            // The manager is attached to this control itself, so the control is the drop target.
            var drag = new ListViewDragDropManager<object>(this);
            drag.CanAcceptData += d => true;
            // Nothing can be dragged out of this control; it only receives drops.
            drag.IsSelectedItemDraggable += d => false;
            // Decides whether a drag may end here. Drags that come from a playlist are refused,
            // and so are read-only devices. A drop is only allowed when at least one dragged file
            // belongs to a different device. Example: two files both on device X dragged onto X
            // give None. If one of them is on Y, the result is InsertIn.
            drag.GetDragTarget += d =>
            {
                if (DragDropHelper.IsSourceFromPlaylist(d))
                {
                    return DragInfo.eDropTarget.None;
                }

                if (d.VisualTargetItem is DeviceControl deviceControl)
                {
                    var device = deviceControl.Device.Device;

                    if (device.IsReadOnly)
                    {
                        return DragInfo.eDropTarget.None;
                    }

                    var hasSomethingToAccept = DragDropHelper.GetFiles(d).Where(f => device != f.Device).Any();
                    if (!hasSomethingToAccept)
                    {
                        return DragInfo.eDropTarget.None;
                    }

                    return DragInfo.eDropTarget.InsertIn;
                }

                return DragInfo.eDropTarget.None;
            };
            drag.OnDrop += d =>
            {
                if (d.VisualTargetItem is DeviceControl deviceControl)
                {
                    var device = deviceControl.Device.Device;

                    var files = DragDropHelper.GetFiles(d);

                    // Only files from other devices are handed to the background copy job, so a
                    // file is never copied onto the device that already holds it.
                    MoManager.Instance.BackgroundJobs.CopyFiles(files.Where(f => device != f.Device), device);
                }
            };
        }
        /// <summary>
        /// An inheriting attached property, so elements inside the template can read the device
        /// brush without their own binding.
        /// </summary>
        public static readonly DependencyProperty IconBrushProperty =
                DependencyProperty.RegisterAttached("IconBrush", typeof(Brush), typeof(DeviceControl),
                    new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// Points the default style key at this type, so the theme style for DeviceControl supplies
        /// its template.
        /// </summary>
        static DeviceControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata
                    (typeof(DeviceControl), new FrameworkPropertyMetadata(typeof(DeviceControl)));
        }

        public static Brush GetIconBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(DeviceControl.IconBrushProperty);
        }
        public static void SetIconBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(DeviceControl.IconBrushProperty, value);
        }
    }
}
