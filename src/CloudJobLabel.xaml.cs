/*
 * Info label whose only addition is a bindable dependency property referring to a
 * JobProgressControl; otherwise it just loads its XAML.
 */
using BelsaTra.RSControls;
using System.Windows;

namespace CytaRo;

public partial class CloudJobLabel : WPFInfoLabel
{
	public static readonly DependencyProperty RelatedProgressControlProperty = DependencyProperty.Register("RelatedProgressControl", typeof(JobProgressControl), typeof(CloudJobLabel));

	public JobProgressControl RelatedProgressControl
	{
		get
		{
			return (JobProgressControl)GetValue(RelatedProgressControlProperty);
		}
		set
		{
			SetValue(RelatedProgressControlProperty, value);
		}
	}

	public CloudJobLabel()
	{
		InitializeComponent();
	}
}
