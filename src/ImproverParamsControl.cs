/*
 * Holds bindable state for a template that shows an improver's parameters, together with display
 * flags and an error message. It has no logic of its own, so all behaviour comes from the template
 * and from whatever binds these dependency properties.
 */
using ImproveFiles;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo;

public class ImproverParamsControl : Control
{
    /// <summary>
    /// The property is typed as the interface, so any IImproverParams implementation can be bound,
    /// and the dependency property system rejects values of other types when they are set.
    /// </summary>
    public static readonly DependencyProperty ImproverParamsProperty =
        DependencyProperty.Register(nameof(ImproverParams), typeof(IImproverParams), typeof(ImproverParamsControl));

    /// <summary>
    /// No metadata is given, so ShowParameters starts as false, the default of bool.
    /// </summary>
    public static readonly DependencyProperty ShowParametersProperty =
        DependencyProperty.Register(nameof(ShowParameters), typeof(bool), typeof(ImproverParamsControl));

    /// <summary>
    /// Defaults to true, so a control that never sets it accepts clicks; IsConfigureJob below
    /// defaults to false.
    /// </summary>
    public static readonly DependencyProperty IsClickableProperty =
        DependencyProperty.Register(nameof(IsClickable), typeof(bool), typeof(ImproverParamsControl), new FrameworkPropertyMetadata(true));

    public static readonly DependencyProperty IsConfigureJobProperty =
        DependencyProperty.Register(nameof(IsConfigureJob), typeof(bool), typeof(ImproverParamsControl), new FrameworkPropertyMetadata(false));

    /// <summary>
    /// Starts as null, and nothing in this class assigns it, so any text comes from a binding or a
    /// caller.
    /// </summary>
    public static readonly DependencyProperty ErrorMessageProperty =
        DependencyProperty.Register(nameof(ErrorMessage), typeof(string), typeof(ImproverParamsControl));

    public IImproverParams? ImproverParams
    {
        get => (IImproverParams?)this.GetValue(ImproverParamsControl.ImproverParamsProperty);
        set => this.SetValue(ImproverParamsControl.ImproverParamsProperty, value);
    }

    public bool ShowParameters
    {
        get => (bool)this.GetValue(ImproverParamsControl.ShowParametersProperty);
        set => this.SetValue(ImproverParamsControl.ShowParametersProperty, value);
    }

    public bool IsClickable
    {
        get => (bool)this.GetValue(ImproverParamsControl.IsClickableProperty);
        set => this.SetValue(ImproverParamsControl.IsClickableProperty, value);
    }

    public bool IsConfigureJob
    {
        get => (bool)this.GetValue(ImproverParamsControl.IsConfigureJobProperty);
        set => this.SetValue(ImproverParamsControl.IsConfigureJobProperty, value);
    }

    public string? ErrorMessage
    {
        get => (string?)this.GetValue(ImproverParamsControl.ErrorMessageProperty);
        set => this.SetValue(ImproverParamsControl.ErrorMessageProperty, value);
    }
}
