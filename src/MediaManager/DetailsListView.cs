/*
 * Provides the parts of a details list view whose columns can be sorted and filtered. Column
 * headers carry a MoColumns value and pass sort and filter changes to the tab view model in their
 * DataContext. The list remembers the sorted header so that only one header shows a direction.
 * Cells take their data from the row they sit in, and converters and selectors shape the headers,
 * the selected files and the items source.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

using MediaManager.Model;
using MediaManager.TabFileBrowser;
using MediaManager.TabMae;
using MediaManager.TabMusic;
using MediaManager.ViewModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Linq;
using System.Windows.Threading;

namespace CytaRo.MediaManager;

/// <summary>
/// Column base that sends itself, typed as MoGridViewColumn, through the default messenger whenever
/// its width changes.
/// </summary>
public class MoGridViewColumnBase : WPFGridViewColumn
{
	public MoGridViewColumnBase()
	{
		WidthChanged += (s, e) => Messenger.Default.Send(this as MoGridViewColumn);
	}
}

public class MoGridViewColumn : MoGridViewColumnBase
{
	/// <summary>
	/// The value is read from the header, and a header that is missing or not a
	/// MoGridViewColumnHeader yields the default MoColumns value.
	/// </summary>
	public MoColumns MoColumn => (Header as MoGridViewColumnHeader)?.MoColumn ?? default;
}

public class CheckBoxColumnHeader : GridViewColumnHeader
{
	/// <summary>
	/// Marks each mouse-down as handled and skips the base handler, so the event stops here for
	/// handlers that ignore handled events.
	/// </summary>
	protected override void OnMouseDown(MouseButtonEventArgs e)
	{
		e.Handled = true;
	}
}

public class MoGridViewColumnHeader : WPFGridViewColumnHeader
{
	public MoGridViewColumnHeader()
	{
		Loaded += (s, e) => OnLoaded();
	}

	public static readonly DependencyProperty MoColumnProperty = DependencyProperty.Register(nameof(MoColumn), typeof(MoColumns), typeof(MoGridViewColumnHeader));
	public MoColumns MoColumn { get => (MoColumns) GetValue( MoColumnProperty); set => SetValue(MoColumnProperty, value); }

	private void OnLoaded()
	{
		// This runs on Loaded because the ancestor ItemList_DetailsView can only be found once the
		// header is in the visual tree; if there is no such ancestor, the popup becomes null.
		AttachedPopup = this.FindAncestor<ItemList_DetailsView>()?.ColumnsPopup;
	}

	protected override void OnSortDirectionChanged()
	{
		// A change to None is ignored, so resetting the previously sorted header below does not
		// write a sort description of its own.
		if (DataContext is TabBaseVm vm && SortDirection != BelsaTra.RSControls.SortDirections.None)
		{
			vm.Sort.DetailsViewSortDescription = new(SortDirection == BelsaTra.RSControls.SortDirections.Descending, MoColumn);
			// Only one header per DetailsListView keeps a direction: the old SortedColumn is set
			// back to None before this header replaces it. For example, sorting by a second column
			// clears the arrow on the first.
			if (this.FindAncestor<DetailsListView>() is { } v && v.SortedColumn != this)
			{
				if (v.SortedColumn != null)
					v.SortedColumn.SortDirection = BelsaTra.RSControls.SortDirections.None;
				v.SortedColumn = this;
			}
		}
	}
	protected override void OnFilterTextChanged()
	{
		if (DataContext is TabBaseVm vm)
			if (vm.Filter is ExtendedFilterVm cfvm)
				cfvm.SetDetailsViewDescription(FilterText, MoColumn);
	}
}

public class CellControl : ContentControl
{
	public static readonly DependencyProperty CurrentMediaTypeProperty =
		DependencyProperty.Register(nameof(CurrentMediaType), typeof(MediaTypes), typeof(CellControl));
	public MediaTypes CurrentMediaType
	{
		get => (MediaTypes)GetValue(CurrentMediaTypeProperty);
		set => SetValue(CurrentMediaTypeProperty, value);
	}

	public static readonly DependencyProperty HiddenIfOtherFileProperty =
		DependencyProperty.Register(nameof(HiddenIfOtherFile), typeof(bool), typeof(CellControl), new PropertyMetadata(true));
	public bool HiddenIfOtherFile
	{
		get => (bool)GetValue(HiddenIfOtherFileProperty);
		set => SetValue(HiddenIfOtherFileProperty, value);
	}

	public System.Windows.Data.ListCollectionView MediaTypesView => TagsUserControl.GetMediaTypeView(CurrentMediaType);

	/// <summary>
	/// Moves the DataContextChanged subscription from the old visual parent to the new one and
	/// reads the new parent's context at once, so a moved cell picks up its new data.
	/// </summary>
	protected override void OnVisualParentChanged(DependencyObject oldParent)
	{
		base.OnVisualParentChanged(oldParent);

		if (oldParent is FrameworkElement oldFE)
			oldFE.DataContextChanged -= VisualParent_DataContextChanged;
		if (VisualParent is FrameworkElement newFE)
			newFE.DataContextChanged += VisualParent_DataContextChanged;
		UpdateDataContext();
	}
	private void VisualParent_DataContextChanged(object? sender, DependencyPropertyChangedEventArgs e)
		=> UpdateDataContext();

	private static readonly MediaFileVm dummyFile = new MediaFileVm(new());
	private void UpdateDataContext()
	{
		SetDataContext((VisualParent as FrameworkElement)?.DataContext);
	}

	/// <summary>
	/// A FileVm is used directly, and for a MediaTrack the DataContext is bound to the track's
	/// MediaFile property, so it follows that property. Anything else, null included, gets the
	/// shared dummyFile.
	/// </summary>
	protected virtual void SetDataContext(object? parentDataContext)
	{
		if (parentDataContext is FileVm fvm)
			DataContext = fvm;
		else if (parentDataContext is MediaTrack mt)
			SetBinding(DataContextProperty, new Binding(nameof(MediaTrack.MediaFile)) { Source = mt });
		else
			DataContext = dummyFile;
	}

	public void MediaTypeListView_SelectionChanged(SelectionChangedEventArgs e)
	{
		// Takes the media type of the first newly added wrapper, or the default MediaTypes value
		// when none was added, and writes it into a MediaFileVm's editable data.
		CurrentMediaType = e.AddedItems.OfType<TagsUserControl.MediaTypeWrapper>().FirstOrDefault()?.MediaType ?? default;
		if (DataContext is MediaFileVm mfvm)
			mfvm.EditableData.MediaType.Value = CurrentMediaType;
		if (this.FindVisualChild<WPFToggleButton>() is { } toggleButton)
			if (toggleButton.GetAttachedPopup() is { } p)
				p.IsOpen = false;
	}
}

public class CellControl_MediaTrack : CellControl
{
	protected override void SetDataContext(object? parentDataContext)
	{
		DataContext = parentDataContext as MediaTrack ?? MediaTrack.Empty;
	}
}

public class DetailsListView : WPFListViewBase
{
	public MoGridViewColumnHeader? SortedColumn { get => (MoGridViewColumnHeader?)GetValue(SortedColumnProperty); set => SetValue(SortedColumnProperty, value); }
	public static readonly DependencyProperty SortedColumnProperty =
		DependencyProperty.Register(nameof(SortedColumn), typeof(MoGridViewColumnHeader), typeof(DetailsListView));
}

public class DetailsView_ItemContainerSelector : StyleSelector
{
	public Style FileStyle { get; set; }
	public Style MediaTrackStyle { get; set; }
	public Style NullStyle { get; set; }

	/// <summary>
	/// Files and tracks get their own styles, a null row gets NullStyle, and any other item gets no
	/// style from here.
	/// </summary>
	public override Style SelectStyle(object item, DependencyObject container)
	{
		return item switch
		{
			FileVm => FileStyle,
			MediaTrack => MediaTrackStyle,
			null => NullStyle,
			_ => null,
		};
	}
}

public class GetColumnHeaderConverter : System.Windows.Data.IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		// The element is copied with XamlClone because a WPF element can have only one parent. A
		// string tooltip adds its text beside the copy with a 5-pixel left margin, and values that
		// are not elements are returned unchanged.
		if (value is FrameworkElement fe)
		{
			if (fe.ToolTip is string tooltip)
				return new StackPanel()
				{
					Orientation = Orientation.Horizontal,
					Children =
					{
						fe.XamlClone<FrameworkElement>(),
						new TextBlock()
						{
							Margin = new(5, 0, 0, 0),
							VerticalAlignment = VerticalAlignment.Center,
							Text = tooltip,
						}
					}
				};
			else
				return fe.XamlClone<FrameworkElement>();
		}
		return value;
	}

	public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}

public class GetSelectedFilesConverter : System.Windows.Data.IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		switch (value)
		{
			// Music and Mae tabs ask their selection manager, passing null. The file browser tab
			// reads its default wrapper's SelectedFiles and gives null when there is no wrapper.
			case MusicTabVm vm: return vm.SelectionManager.GetSelectedFiles(null!);
			case MaeTabVm vm: return vm.SelectionManager.GetSelectedFiles(null!);
			case FileBrowserTabVm vm: return vm.DefaultCollectionWrapper?.SelectionManager.SelectedFiles;
			default:
				return null;
		}
	}

	public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}

public class GetGenreMoColumn : CytaRo.Converters.OneWayConverter<MediaTypes>
{
	protected override object Convert(MediaTypes value, object a)
		=> value switch
		{
			MediaTypes.MusicTracks or
			MediaTypes.MusicVideos => MoColumns.Genres,
			MediaTypes.Movies => MoColumns.VideoGenres,
			_ => default(MoColumns)
		};
}

public class GetArtistColumnHeader : CytaRo.Converters.OneWayConverter<TabBaseVm>
{
	protected override object Convert(TabBaseVm vm, object parameter)
		=> vm switch
		{
			MaeTabVm => GUIUtils.GetStringResource("RuleEditor_FileAttribute_Category"),
			FileBrowserTabVm => GUIUtils.GetStringResource("EditMode_Prompt_Artist") + "/" + GUIUtils.GetStringResource("RuleEditor_FileAttribute_Category"),
			_ => GUIUtils.GetStringResource("EditMode_Prompt_Artist"),
		};
}

public class GetDetailsViewItemsSourceConverter : CytaRo.Converters.OneWayMultiConverter<System.Collections.IList, int>
{
 	protected override object Convert(System.Collections.IList value, int count, object a)
	{
		// An empty list (count 0) becomes a one-element array holding null, so the view shows one
		// row that DetailsView_ItemContainerSelector styles with NullStyle.
		if (count == 0)
			return new object[1];
		else
			return value;
	}
}
