/*
 * Defines a WPF headered content control with extra slots for a cover, a placeholder shown for it,
 * a margin around the main content and content on the right. Each value is a dependency property,
 * so XAML can bind, style or animate it. This class never reads these values itself, so a control
 * template must use them. The static constructor makes WPF look up that template in a style keyed
 * to this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Common;

public class ListItemControl : HeaderedContentControl
{
    /// <summary>
    /// Runs once per type, before any instance is created.
    /// </summary>
    static ListItemControl()
    {
        // Without this override the control would keep the HeaderedContentControl default style
        // key and get the base template, which ignores the added properties.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ListItemControl), new FrameworkPropertyMetadata(typeof(ListItemControl)));
    }

    /// <summary>
    /// The registered name is a literal here and must stay equal to the property name, or XAML
    /// bindings to Cover will not resolve.
    /// </summary>
    public static readonly DependencyProperty CoverProperty = DependencyProperty.Register("Cover", typeof(object), typeof(ListItemControl));
    public object Cover
    {
        get { return GetValue(CoverProperty); }
        set { SetValue(CoverProperty, value); }
    }

    /// <summary>
    /// No metadata is passed, so this and the other double properties default to 0.0 until a style
    /// or caller sets them.
    /// </summary>
    public static readonly DependencyProperty CoverWidthProperty = DependencyProperty.Register(nameof(CoverWidth), typeof(double), typeof(ListItemControl));
    public double CoverWidth
    {
        get { return (double)GetValue(CoverWidthProperty); }
        set { SetValue(CoverWidthProperty, value); }
    }

    public static readonly DependencyProperty CoverHeightProperty = DependencyProperty.Register(nameof(CoverHeight), typeof(double), typeof(ListItemControl));
    public double CoverHeight
    {
        get { return (double)GetValue(CoverHeightProperty); }
        set { SetValue(CoverHeightProperty, value); }
    }

    public static readonly DependencyProperty CoverCornerRadiusProperty = DependencyProperty.Register(nameof(CoverCornerRadius), typeof(double), typeof(ListItemControl));
    public double CoverCornerRadius
    {
        get { return (double)GetValue(CoverCornerRadiusProperty); }
        set { SetValue(CoverCornerRadiusProperty, value); }
    }

    public static readonly DependencyProperty CoverPlaceholderProperty = DependencyProperty.Register(nameof(CoverPlaceholder), typeof(object), typeof(ListItemControl));
    public object CoverPlaceholder
    {
        get { return GetValue(CoverPlaceholderProperty); }
        set { SetValue(CoverPlaceholderProperty, value); }
    }

    /// <summary>
    /// Without metadata this defaults to null.
    /// </summary>
    public static readonly DependencyProperty CoverBrushSourceTextProperty = DependencyProperty.Register(nameof(CoverBrushSourceText), typeof(string), typeof(ListItemControl));
    public string CoverBrushSourceText
    {
        get { return (string)GetValue(CoverBrushSourceTextProperty); }
        set { SetValue(CoverBrushSourceTextProperty, value); }
    }

    /// <summary>
    /// Thickness is a value type, so an unset padding defaults to zero on all four sides.
    /// </summary>
    public static readonly DependencyProperty CoverPlaceholderPaddingProperty = DependencyProperty.Register(nameof(CoverPlaceholderPadding), typeof(Thickness), typeof(ListItemControl));
    public Thickness CoverPlaceholderPadding
    {
        get { return (Thickness)GetValue(CoverPlaceholderPaddingProperty); }
        set { SetValue(CoverPlaceholderPaddingProperty, value); }
    }

    public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register(nameof(ContentMargin), typeof(Thickness), typeof(ListItemControl));
    public Thickness ContentMargin
    {
        get { return (Thickness)GetValue(ContentMarginProperty); }
        set { SetValue(ContentMarginProperty, value); }
    }

    /// <summary>
    /// Defaults to null when nothing is assigned.
    /// </summary>
    public static readonly DependencyProperty RightContentProperty = DependencyProperty.Register(nameof(RightContent), typeof(object), typeof(ListItemControl));
    public object RightContent
    {
        get { return GetValue(RightContentProperty); }
        set { SetValue(RightContentProperty, value); }
    }

}
