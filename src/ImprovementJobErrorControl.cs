/*
 * Exposes a failed job's exception to a template, together with any key/value details that
 * exception carries. Setting Error fires a change callback that copies those details into the
 * privately settable AdditionalInfo, so a template can bind to both without checking the exception
 * type itself.
 */
using ImproveFiles;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CytaRo;

public class ImprovementJobErrorControl : Control
{
    public static readonly DependencyProperty AdditionalInfoProperty =
        DependencyProperty.Register(nameof(AdditionalInfo), typeof(Dictionary<string, string>), typeof(ImprovementJobErrorControl));

    /// <summary>
    /// The callback runs on every change of Error, including a reset to null, so AdditionalInfo
    /// always follows the current Error.
    /// </summary>
    public static readonly DependencyProperty ErrorProperty =
        DependencyProperty.Register(nameof(Error), typeof(Exception), typeof(ImprovementJobErrorControl), new PropertyMetadata((d, e) => (d as ImprovementJobErrorControl)!.OnErrorChanged()));

    public static readonly DependencyProperty ErrorBrushProperty =
        DependencyProperty.Register(nameof(ErrorBrush), typeof(Brush), typeof(ImprovementJobErrorControl));

    public Dictionary<string, string>? AdditionalInfo
    {
        get => (Dictionary<string, string>?)this.GetValue(ImprovementJobErrorControl.AdditionalInfoProperty);
        private set => this.SetValue(ImprovementJobErrorControl.AdditionalInfoProperty, value);
    }

    public Exception? Error
    {
        get => (Exception?)this.GetValue(ImprovementJobErrorControl.ErrorProperty);
        set => this.SetValue(ImprovementJobErrorControl.ErrorProperty, value);
    }

    private void OnErrorChanged()
    {
        // A null Error, or any exception that is not an ImproverRuntimeException, sets
        // AdditionalInfo to null instead of keeping the previous details.
        this.AdditionalInfo = (this.Error as ImproverRuntimeException)?.AdditionalInfo;
    }

    public Brush? ErrorBrush
    {
        get => (Brush?)this.GetValue(ImprovementJobErrorControl.ErrorBrushProperty);
        set => this.SetValue(ImprovementJobErrorControl.ErrorBrushProperty, value);
    }
}
