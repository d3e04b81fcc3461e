/*
 * Provides a labelled text input with a unit. Its header, value and unit are dependency
 * properties, so XAML can bind all three.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.LyricsSync;

public partial class ParameterInputControl : UserControl
{
	public ParameterInputControl()
	{
		InitializeComponent();
	}

	public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(ParameterInputControl));

	/// <summary>
	/// TextValue binds two-way by default, so a binding that sets no Mode still writes edits back
	/// to its source.
	/// </summary>
	public static readonly DependencyProperty TextValueProperty = DependencyProperty.Register("TextValue", typeof(string), typeof(ParameterInputControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

	/// <summary>
	/// Unit defaults to an empty string, while Header and TextValue default to null.
	/// </summary>
	public static readonly DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(string), typeof(ParameterInputControl), new PropertyMetadata(string.Empty));

	public string Header
	{
		get => (string)GetValue(HeaderProperty);
		set => SetValue(HeaderProperty, value);
	}

	public string TextValue
	{
		get => (string)GetValue(TextValueProperty);
		set => SetValue(TextValueProperty, value);
	}

	public string Unit
	{
		get => (string)GetValue(UnitProperty);
		set => SetValue(UnitProperty, value);
	}
}
