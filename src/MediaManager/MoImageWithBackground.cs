/*
 * Wraps a MoImage found in its template under the name MoImage and forwards Path, Placeholder,
 * PlaceholderPadding, Stretch, ImageSource and MoImageStyle to it. Each of these properties'
 * change callbacks pushes the new value only once the MoImage has been found. OnApplyTemplate
 * pushes all current values at once, so values set before the template is applied still arrive.
 * After that, size changes of the inner image can shift it with a negative bottom margin when
 * Is16x9 is set.
 */
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CytaRo.MediaManager;

public class MoImageWithBackground : Control
{
    public static readonly DependencyProperty BrushSourceTextProperty = DependencyProperty.Register("BrushSourceText", typeof(string), typeof(MoImageWithBackground));
    public string BrushSourceText
    {
        get { return (string)GetValue(BrushSourceTextProperty); }
        set { SetValue(BrushSourceTextProperty, value); }
    }

    /// <summary>
    /// ImageSource is handed over through MoImageHelper.SetImageSource rather than through a
    /// property of MoImage.
    /// </summary>
    public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(MoImageWithBackground),
        new PropertyMetadata(null, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as MoImageWithBackground)).OnImageSourceChanged();
        }));
    public ImageSource ImageSource
    {
        get { return (ImageSource)GetValue(ImageSourceProperty); }
        set { SetValue(ImageSourceProperty, value); }
    }
    private void OnImageSourceChanged()
    {
        if (moImage != null)
        {
            MoImageHelper.SetImageSource(moImage, ImageSource);
        }
    }

    public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(object), typeof(MoImageWithBackground),
        new PropertyMetadata(null, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as MoImageWithBackground)).OnPathChanged();
        }));
    public object Path
    {
        get { return GetValue(PathProperty); }
        set { SetValue(PathProperty, value); }
    }
    private void OnPathChanged()
    {
        if (moImage != null)
        {
            moImage.Path = Path;
        }
    }

    public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.Register("Placeholder", typeof(object), typeof(MoImageWithBackground),
        new PropertyMetadata(null, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as MoImageWithBackground)).OnPlaceholderChanged();
        }));
    public object Placeholder
    {
        get { return GetValue(PlaceholderProperty); }
        set { SetValue(PlaceholderProperty, value); }
    }
    private void OnPlaceholderChanged()
    {
        if (moImage != null)
        {
            moImage.Placeholder = Placeholder;
        }
    }

    public static readonly DependencyProperty PlaceholderPaddingProperty = DependencyProperty.Register("PlaceholderPadding", typeof(object), typeof(MoImageWithBackground),
        new PropertyMetadata(new Thickness(), delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as MoImageWithBackground)).OnPlaceholderPaddingChanged();
        }));
    public Thickness PlaceholderPadding
    {
        get { return (Thickness)GetValue(PlaceholderPaddingProperty); }
        set { SetValue(PlaceholderPaddingProperty, value); }
    }
    private void OnPlaceholderPaddingChanged()
    {
        if (moImage != null)
        {
            moImage.PlaceholderPadding = PlaceholderPadding;
        }
    }

    public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(MoImageWithBackground),
        new PropertyMetadata(Stretch.Uniform, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as MoImageWithBackground)).OnStretchChanged();
        }));
    public Stretch Stretch
    {
        get { return (Stretch)GetValue(StretchProperty); }
        set { SetValue(StretchProperty, value); }
    }
    private void OnStretchChanged()
    {
        if (moImage != null)
        {
            moImage.Stretch = Stretch;
        }
    }

    /// <summary>
    /// Read only in MoImage_SizeChanged, so changing it has no effect on the margin until the inner
    /// image's size changes again.
    /// </summary>
    public static readonly DependencyProperty Is16x9Property = DependencyProperty.Register("Is16x9", typeof(bool), typeof(MoImageWithBackground));
    public bool Is16x9
    {
        get { return (bool)GetValue(Is16x9Property); }
        set { SetValue(Is16x9Property, value); }
    }

    /// <summary>
    /// Shares identifiers with MoImageHelper through AddOwner; unlike the properties above, these
    /// have no callback here and this class does not copy them to the inner MoImage.
    /// </summary>
    public static readonly DependencyProperty CornerRadiusProperty = MoImageHelper.CornerRadiusProperty.AddOwner(typeof(MoImageWithBackground));
    public double CornerRadius
    {
        get { return (double)GetValue(CornerRadiusProperty); }
        set { SetValue(CornerRadiusProperty, value); }
    }

    public static readonly DependencyProperty IsCircleProperty = MoImageHelper.IsCircleProperty.AddOwner(typeof(MoImageWithBackground));
    public bool IsCircle
    {
        get { return (bool)GetValue(IsCircleProperty); }
        set { SetValue(IsCircleProperty, value); }
    }

    public static readonly DependencyProperty MoImageStyleProperty = DependencyProperty.Register("MoImageStyle", typeof(Style), typeof(MoImageWithBackground),
        new PropertyMetadata(null, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as MoImageWithBackground)).OnMoImageStyleChanged();
        }));
    public Style MoImageStyle
    {
        get { return (Style)GetValue(MoImageStyleProperty); }
        set { SetValue(MoImageStyleProperty, value); }
    }
    private void OnMoImageStyleChanged()
    {
        if (moImage != null)
        {
            moImage.Style = MoImageStyle;
        }
    }

    public static readonly DependencyProperty AdditionalContentStyleProperty = DependencyProperty.Register("AdditionalContentStyle", typeof(Style), typeof(MoImageWithBackground));
    public Style AdditionalContentStyle
    {
        get { return (Style)GetValue(AdditionalContentStyleProperty); }
        set { SetValue(AdditionalContentStyleProperty, value); }
    }

    /// <summary>
    /// Set by OnApplyTemplate; it is null until a template containing the named MoImage is applied,
    /// and it is kept if a later template lacks one.
    /// </summary>
    private MoImage moImage;

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // Template may be null; then nothing is captured and the previous inner image stays in
        // use.
        MoImage newMoImage = Template?.FindName("MoImage", this) as MoImage;
        if (newMoImage != null)
        {
            moImage = newMoImage;
            newMoImage.Path = Path;
            newMoImage.Placeholder = Placeholder;
            newMoImage.PlaceholderPadding = PlaceholderPadding;
            newMoImage.Stretch = Stretch;
            MoImageHelper.SetImageSource(newMoImage, ImageSource);
            // A null MoImageStyle is not pushed, so the style the template gave the inner image
            // stays in place.
            if (MoImageStyle != null)
            {
                OnMoImageStyleChanged();
            }

            // The handler is attached to each newly found MoImage.
            newMoImage.SizeChanged += MoImage_SizeChanged;
        }
    }

    private void MoImage_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // While the placeholder is shown, the margin is left as it is.
        if (MoImageHelper.GetIsPlaceholderUsed(moImage))
            return;
        // Example: with the control 90 high and the image 120, the overflow is 30 and the bottom
        // margin becomes -15, pulling half the overflow past the lower edge; an equal or smaller
        // height, or Is16x9 off, resets the margin to zero.
        if (Is16x9 == true && e.NewSize.Height > ActualHeight)
        {
            moImage.Margin = new Thickness(0, 0, 0, -(e.NewSize.Height - ActualHeight) / 2);
        }
        else
        {
            moImage.Margin = default(Thickness);
        }
    }
}
