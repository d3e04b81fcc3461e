/*
 * Shows a small status icon for one file's entry in the background job queue. Setting File builds
 * a MultiBinding into the private FileState property. Whenever FileState, File or the template
 * changes, OnFileStateChanged looks up the job item again and either redraws the Path named
 * IconPath or turns on the CircleAnimation spinner. The template parts and the OffsetAnimation
 * resource are captured in OnApplyTemplate. Until all three exist and a file with a job item is
 * set, the control stays collapsed.
 */
using MediaManager;
using MediaManager.BackgroundJobs;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Linq;
using MediaManager.BackgroundJobs.CopyJob;
using MediaManager.ViewModel;
using System.Runtime;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.MediaManager;

public class MoCopyInfoControl : Control
{
    /// <summary>
    /// Shared descriptor for the Template property, used to re-apply the template on an instance as
    /// soon as its template value changes.
    /// </summary>
    private static readonly DependencyPropertyDescriptor pdTemplate;

    /// <summary>
    /// Taken from the template resource OffsetAnimation; it animates the offset of the first
    /// gradient stop while this file is being copied out.
    /// </summary>
    private System.Windows.Media.Animation.DoubleAnimation offsetAnimation;

    private System.Windows.Shapes.Path iconPath;

    /// <summary>
    /// The spinner is switched on only for Copying when this file is not the source of a copy job.
    /// </summary>
    private WPFAnimationLoading circleAnimation;

    public static readonly DependencyProperty FileProperty;
    public FileVm File
    {
        get { return (FileVm)GetValue(FileProperty); }
        set { SetValue(FileProperty, value); }
    }
    /// <summary>
    /// Rebuilds the state binding for the new file and then redraws at once, because the FileState
    /// callback runs only when the computed state differs from the old one, and the icon also
    /// depends on which file is shown (for example whether it is a copy source).
    /// </summary>
    private void OnFileChanged()
    {
        var file = File;
        if (file == null)
        {
            // Clearing the binding returns FileState to its default NotAdded; the redraw then
            // collapses the control because File is null.
            BindingOperations.ClearBinding(this, FileStateProperty);
            OnFileStateChanged();
            return;
        }
        MultiBinding mb = new MultiBinding { Converter = new GetStateConverter() };
        mb.Bindings.Add(new Binding { Source = file });
        // The converter reads only values[0]; this second binding exists so that each change
        // notification of that property on the jobs view model re-runs the converter and refreshes
        // the state.
        mb.Bindings.Add(new Binding("Dummy") { Source = MoManager.Instance.BackgroundJobs.Vm });
        SetBinding(FileStateProperty, mb);

        OnFileStateChanged();
    }

    private static readonly DependencyProperty FileStateProperty;
    private FileStates FileState
    {
        get { return (FileStates)GetValue(FileStateProperty); }
        set { SetValue(FileStateProperty, value); }
    }

    /// <summary>
    /// Redraws from the live job item, not from FileState, which only triggers the call; it also
    /// runs on file and template changes.
    /// </summary>
    private void OnFileStateChanged()
    {
        var path = iconPath;
        var file = File;
        if (path == null || circleAnimation == null || offsetAnimation == null || file == null)
        {
            Visibility = Visibility.Collapsed;
            return;
        }

        var item = MoManager.Instance.BackgroundJobs.GetFileItem(file.Entity);

        if (item == null)
        {
            Visibility = Visibility.Collapsed;
            return;
        }

        Visibility = Visibility.Visible;


        // Every visual setting is reset first, so nothing from the previous state, such as a null
        // fill or a gradient stroke, carries over into the new one.
        path.Data = null;
        path.Fill = TextBlock.GetForeground(this);
        path.Stroke = TextBlock.GetForeground(this);
        path.Stretch = Stretch.Uniform;
        path.StrokeThickness = 0;
        circleAnimation.isAnimated = false;

        // States with no case below, such as NotAdded, keep the reset values and show an empty
        // path.
        switch (item.State)
        {
            // A waiting copy whose source is this file shows the export icon outlined in the
            // destination device's colour. A waiting copy where this file is not the source leaves
            // Data null, so the control is visible but draws nothing. Any other waiting job shows
            // the waiting icon.
            case FileStates.Waiting:
                if (item is CopyItem copyItemQueue)
                {
                    if (copyItemQueue.SourceFile == file.Entity)
                    {
                        path.Data = GUIUtils.GetResource("ic_pathGeometry_organize_export", null) as System.Windows.Media.Geometry;
                        path.StrokeThickness = 1;
                        path.SetBinding(System.Windows.Shapes.Shape.StrokeProperty,
                            new Binding { Source = copyItemQueue.File?.Device, Path = new PropertyPath("ColorIndex"), Converter = new Converters.GetDeviceBrushConverter() });
                        path.Fill = null;
                    }
                }
                else
                {
                    path.Data = GUIUtils.GetResource("ic_pathGeometry_status_waiting", null) as System.Windows.Media.Geometry;
                }
                break;

            case FileStates.Copying:
                // The outgoing copy gets a stroke gradient from the source device colour (stop at
                // 0) to the destination device colour (stop at 1); moving the first stop's offset
                // with offsetAnimation makes the colour boundary travel along the icon.
                if (item is CopyItem copyItemCopying && copyItemCopying.SourceFile == file.Entity)
                {
                    path.Data = GUIUtils.GetResource("ic_pathGeometry_organize_export", null) as System.Windows.Media.Geometry;
                    path.StrokeThickness = 2;

                    GradientStop startColor = new GradientStop { Offset = 0 };
                    GradientStop endColor = new GradientStop { Offset = 1 };
                    BindingOperations.SetBinding(startColor,
                        GradientStop.ColorProperty,
                        new Binding
                        {
                            Source = copyItemCopying.SourceFile?.Device,
                            Path = new PropertyPath("ColorIndex"),
                            Converter = new Converters.GetDeviceColorConverter()
                        });
                    BindingOperations.SetBinding(endColor,
                        GradientStop.ColorProperty,
                        new Binding
                        {
                            Source = copyItemCopying.File?.Device,
                            Path = new PropertyPath("ColorIndex"),
                            Converter = new Converters.GetDeviceColorConverter()
                        });

                    var brush = new System.Windows.Media.LinearGradientBrush();
                    brush.GradientStops.Add(startColor);
                    brush.GradientStops.Add(endColor);
                    brush.GradientStops.FirstOrDefault()?.BeginAnimation(GradientStop.OffsetProperty, offsetAnimation);
                    path.Stroke = brush;

                    path.Fill = null;
                }
                else
                {
                    // Copying where this file is not the source, or where the job is not a copy,
                    // shows only the spinner with Data left null.
                    circleAnimation.isAnimated = true;
                }

                break;

            case FileStates.Copied:
                path.Data = GUIUtils.GetResource("ic_pathGeometry_status_done", null) as System.Windows.Media.Geometry;
                break;

            case FileStates.Skipped:
                path.Data = GUIUtils.GetResource("ic_pathGeometry_status_skipped", null) as System.Windows.Media.Geometry;
                break;

            // AlreadyExists gets the lighter error icon and every other fail reason the strong
            // one, both filled red.
            case FileStates.Failed:
                path.Fill = System.Windows.Media.Brushes.Red;
                if (item.FailReason == FailReasons.AlreadyExists)
                    path.Data = GUIUtils.GetResource("ic_pathGeometry_status_error_light", null) as System.Windows.Media.Geometry;
                else
                    path.Data = GUIUtils.GetResource("ic_pathGeometry_status_error_strong", null) as System.Windows.Media.Geometry;
                break;
        }
    }


    static MoCopyInfoControl()
    {
        // Both callbacks ignore the old and new values and re-read the properties from the
        // control.
        FileProperty = DependencyProperty.Register("File", typeof(FileVm), typeof(MoCopyInfoControl), new PropertyMetadata(null,
            delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                ((d as MoCopyInfoControl)).OnFileChanged();
            }));

        FileStateProperty = DependencyProperty.Register("FileState", typeof(FileStates), typeof(MoCopyInfoControl), new PropertyMetadata(FileStates.NotAdded,
            delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                ((d as MoCopyInfoControl)).OnFileStateChanged();
            }));

        // Makes the control look up its default style keyed by its own type.
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MoCopyInfoControl), new FrameworkPropertyMetadata(typeof(MoCopyInfoControl)));
        pdTemplate = DependencyPropertyDescriptor.FromProperty(TemplateProperty, typeof(MoCopyInfoControl));
    }

    public MoCopyInfoControl()
    {
        // The value-changed handler is added per instance, removed on unload and added again on load.
        pdTemplate.AddValueChanged(this, OnCustomTemplateChanged);
        Loaded += (s, e) =>
        {
            // Removing before adding keeps a single subscription when Loaded fires while the
            // handler added in the constructor is still attached.
            pdTemplate.RemoveValueChanged(this, OnCustomTemplateChanged);
            pdTemplate.AddValueChanged(this, OnCustomTemplateChanged);
        };
        Unloaded += (s, e) => pdTemplate.RemoveValueChanged(this, OnCustomTemplateChanged);
    }


    private void OnCustomTemplateChanged(object sender, EventArgs e)
    {
        // Forces the new template to be built at once, which runs OnApplyTemplate and redraws the
        // icon with the new parts.
        ApplyTemplate();
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        if (Template == null)
            return;

        // A missing or wrongly typed resource leaves the previous animation in place; the same
        // holds for the two named parts below.
        if (Template.Resources.Contains("OffsetAnimation"))
        {
            if (Template.Resources["OffsetAnimation"] is System.Windows.Media.Animation.DoubleAnimation animation)
            {
                offsetAnimation = animation;
            }
        }

        System.Windows.Shapes.Path path = (Template.FindName("IconPath", this) as System.Windows.Shapes.Path);
        if (path != null)
        {
            iconPath = path;
        }

        WPFAnimationLoading circle = (Template.FindName("CircleAnimation", this) as WPFAnimationLoading);
        if (circle != null)
        {
            circleAnimation = circle;
        }

        // Redraw now that the parts may have changed; until all three are found the control stays
        // collapsed.
        OnFileStateChanged();
    }

    /// <summary>
    /// Computes the state for the MultiBinding: NotAdded when there are no values, when the first
    /// value is not a FileVm, or when the file has no job item.
    /// </summary>
    class GetStateConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length > 0)
            {
                if (values[0] is FileVm file)
                {
                    return MoManager.Instance.BackgroundJobs.GetFileItem(file.Entity)?.State ?? FileStates.NotAdded;
                }
            }
            return FileStates.NotAdded;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
