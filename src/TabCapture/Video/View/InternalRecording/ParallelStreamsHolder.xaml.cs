/*
 * Sizes the parallel stream windows so that all parts fit the container's width. It keeps the
 * InternalVideoRecordingViewModel from a matching DataContext. On each width change it sets the
 * two bound dependency properties from that view model's part count: the recommended size when it
 * fits, otherwise an even share of the width.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InternalRecording;

/// <summary>
/// ParallelStreamsHolder.xaml 的 Code Behind
/// </summary>
public partial class ParallelStreamsHolder : UserControl
{
	private InternalVideoRecordingViewModel viewModel;

	private const double RecommendedWidth = 380;
	private const double RecommendedHeight = 216;

	/// <summary>
	/// The registered defaults of 240×136 apply until the first width change.
	/// </summary>
	public static readonly DependencyProperty ParallelStreamWindowWidthProperty =
		DependencyProperty.Register(nameof(ParallelStreamWindowWidth), typeof(double), typeof(ParallelStreamsHolder), new UIPropertyMetadata(240d));
	public double ParallelStreamWindowWidth
	{
		get => (double)GetValue(ParallelStreamWindowWidthProperty);
		set => SetValue(ParallelStreamWindowWidthProperty, value);
	}

	public static readonly DependencyProperty ParallelStreamWindowHeightProperty =
		DependencyProperty.Register(nameof(ParallelStreamWindowHeight), typeof(double), typeof(ParallelStreamsHolder), new UIPropertyMetadata(136d));
	public double ParallelStreamWindowHeight
	{
		get => (double)GetValue(ParallelStreamWindowHeightProperty);
		set => SetValue(ParallelStreamWindowHeightProperty, value);
	}

	public ParallelStreamsHolder()
	{
		InitializeComponent();
		DataContextChanged += Control_DataContextChanged;
	}

	/// <summary>
	/// The "as" cast yields null for other types, and Init ignores null, so the handler stays
	/// subscribed until a matching view model arrives.
	/// </summary>
	private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		if (DataContext != null)
		{
			Init(DataContext as InternalVideoRecordingViewModel);
		}
	}

	private void Init(InternalVideoRecordingViewModel viewModel)
	{
		if (viewModel != null)
		{
			DataContextChanged -= Control_DataContextChanged;

			this.viewModel = viewModel;
		}
	}

	private void parallelStreamsContainer_SizeChanged(object sender, SizeChangedEventArgs e)
	{
		if (e.WidthChanged)
		{
			if (e.NewSize.Width > 0)
			{
				uint totalPartsNumber = viewModel.ParallelVideoRecording.TotalPartsNumber;
				
				// With 3 parts the threshold is 3*380-20=1120. A width of 1200 gets 380×216. A
				// width of 900 gets (900-40)/3≈286.67 wide and 286.67/1.76≈162.88 high.
				if ((totalPartsNumber * RecommendedWidth) - 20 <= e.NewSize.Width)
				{
					ParallelStreamWindowWidth = RecommendedWidth;
					ParallelStreamWindowHeight = RecommendedHeight;
				}
				else
				{
					ParallelStreamWindowWidth = (e.NewSize.Width - 40) / totalPartsNumber;
					ParallelStreamWindowHeight = ParallelStreamWindowWidth / 1.76;
				}
			}
		}
	}
}
