/*
 * User control with a bindable IsMinimized flag, registered as a dependency property with default
 * false so bindings and styles can drive it.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager;

/// <summary>
///     Interaction logic for ProgressControl.xaml
/// </summary>
public partial class ProgressControl : UserControl
{
	public static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.Register("IsMinimized", typeof(bool), typeof(ProgressControl));

	public ProgressControl()
	{
		InitializeComponent();
	}

	public bool IsMinimized
	{
		get => (bool) GetValue( IsMinimizedProperty );
		set => SetValue( IsMinimizedProperty, value );
	}
}
