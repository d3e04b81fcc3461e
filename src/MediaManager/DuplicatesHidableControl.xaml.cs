/*
 * Wraps a DuplicatesControl in a HideableControl and re-exposes it. Its handlers, named for the
 * inner control's events, copy the inner ExpandedHeight into this control's own ExpandedHeight,
 * reporting zero while the inner control is not visible. They also re-raise the inner control's
 * Loaded as DuplicatesControlLoaded.
 */
using BelsaTra.RSControls;
using System;
using System.Windows;

namespace CytaRo.MediaManager;

public partial class DuplicatesHidableControl : HideableControl
{
    public DuplicatesHidableControl()
    {
        InitializeComponent();
    }


    public event EventHandler? ExpandedHeightChanged;
    public double ExpandedHeight
    {
        get => (double)GetValue(ExpandedHeightProperty);
        private set => SetValue(ExpandedHeightProperty, value);
    }
    /// <summary>
    /// Private setter: only UpdateExpandedHeight writes it, and each real change raises
    /// ExpandedHeightChanged.
    /// </summary>
    public static readonly DependencyProperty ExpandedHeightProperty
        = DependencyProperty.Register(
            name: nameof(ExpandedHeight),
            propertyType: typeof(double),
            ownerType: typeof(DuplicatesHidableControl),
            typeMetadata: new(
                propertyChangedCallback: static (d, e) => (d as DuplicatesHidableControl)!.OnExpandedHeightChanged(e)));
    private void OnExpandedHeightChanged(DependencyPropertyChangedEventArgs e)
        => ExpandedHeightChanged?.Invoke(this, EventArgs.Empty);


    public DuplicatesControl.WidthModes WidthMode
    {
        get => (DuplicatesControl.WidthModes)GetValue(WidthModeProperty);
        set => SetValue(WidthModeProperty, value);
    }
    public static readonly DependencyProperty WidthModeProperty =
        DependencyProperty.Register(
            nameof(WidthMode), typeof(DuplicatesControl.WidthModes), typeof(DuplicatesHidableControl));

    private void DuplicatesControl_ExpandedHeightChanged(object sender, EventArgs e)
        => UpdateExpandedHeight(sender as DuplicatesControl);

    private void DuplicatesControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        => UpdateExpandedHeight(sender as DuplicatesControl);

    /// <summary>
    /// Runs on both height and visibility changes, so hiding the inner control drops the value to 0
    /// at once: visible with 180 gives 180, hidden gives 0.
    /// </summary>
    private void UpdateExpandedHeight(DuplicatesControl? duplicatesControl)
        => ExpandedHeight = duplicatesControl!.IsVisible ? duplicatesControl.ExpandedHeight : 0;


    public event EventHandler? DuplicatesControlLoaded;
    /// <summary>
    /// Forwards the inner control as the sender, not this wrapper.
    /// </summary>
    private void DuplicatesControl_Loaded(object sender, RoutedEventArgs e)
        => DuplicatesControlLoaded?.Invoke(sender, e);

}
