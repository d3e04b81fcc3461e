/*
 * Image subclass that exposes Path, Placeholder, PlaceholderPadding, CornerRadius and IsCircle as
 * ordinary properties. Each is registered with AddOwner on the matching MoImageHelper property, so
 * it is the same dependency property identifier. A value set here is therefore the value that
 * MoImageHelper's property holds on this element, and the defaults come from the helper's
 * registration.
 */
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Security.RightsManagement;

namespace CytaRo.MediaManager;

public class MoImage : Image
{
    public static readonly DependencyProperty PathProperty = MoImageHelper.PathProperty.AddOwner(typeof(MoImage));
    /// <summary>
    /// Typed object, so the getter returns whatever was assigned without a cast.
    /// </summary>
    public object Path
    {
        get { return GetValue(PathProperty); }
        set { SetValue(PathProperty, value); }
    }

    public static readonly DependencyProperty PlaceholderProperty = MoImageHelper.PlaceholderProperty.AddOwner(typeof(MoImage));
    public object Placeholder
    {
        get { return GetValue(PlaceholderProperty); }
        set { SetValue(PlaceholderProperty, value); }
    }

    public static readonly DependencyProperty PlaceholderPaddingProperty = MoImageHelper.PlaceholderPaddingProperty.AddOwner(typeof(MoImage));
    public Thickness PlaceholderPadding
    {
        get { return (Thickness)GetValue(PlaceholderPaddingProperty); }
        set { SetValue(PlaceholderPaddingProperty, value); }
    }

    public static readonly DependencyProperty CornerRadiusProperty = MoImageHelper.CornerRadiusProperty.AddOwner(typeof(MoImage));
    public double CornerRadius
    {
        get { return (double)GetValue(CornerRadiusProperty); }
        set { SetValue(CornerRadiusProperty, value); }
    }

    public static readonly DependencyProperty IsCircleProperty = MoImageHelper.IsCircleProperty.AddOwner(typeof(MoImage));
    public bool IsCircle
    {
        get { return (bool)GetValue(IsCircleProperty); }
        set { SetValue(IsCircleProperty, value); }
    }
}
