/*
 * Shows log items in DetailsView with sorting, filtering and per-column data that come from
 * LogItem and the LogViewerVm found in DataContext. While the control is visible it listens to
 * clipboard changes and passes them to the view model, and when hidden it stops the view model and
 * unsubscribes. File dialogs load items through the view model or save the listed items' full text
 * as newline-separated lines. GetColumnColorConverter gives each string a brush that stays the
 * same for later calls: log levels get fixed colours and other strings take the next palette
 * colour in turn.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using TormeraComponents.DebuggingTool;
using Microsoft.Win32;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using ManagedInterfaces;

namespace CytaRo.DebuggingTool
{
	public partial class LogViewer : UserControl
	{
		readonly SaveFileDialog saveFileDialog = new SaveFileDialog { InitialDirectory = GlobalUtils.GetLogFolder(), RestoreDirectory = true, Filter = "txt files (*.txt)|*.txt*|All files (*.*)|*.*", Title = "Save API calls" };
		readonly OpenFileDialog openFileDialog = new OpenFileDialog { InitialDirectory = GlobalUtils.GetLogFolder(), RestoreDirectory = true, Multiselect = false, Filter = "txt files (*.txt)|*.txt*|All files (*.*)|*.*", Title = "Load API calls" };
		/// <summary>
		/// Records whether scoped trace has been switched on before, so the column layout is
		/// changed only the first time.
		/// </summary>
		bool wasScopedTraceEnabledBefore = false;

		public LogViewer()
		{
			InitializeComponent();
			((MenuItem)((ContextMenu)Resources["LogItemContextMenu"]).Items[0]).Click += MakeFirstItem_Click;

			// Refreshes the view whenever the view model replaces or signals its AllItems.
			this.IfPropertyChanged(Vm, DetailsView.Refresh, nameof(LogViewerVm.AllItems));

			DetailsView.DefaultComparer = System.Collections.Generic.Comparer<LogItem>.Create(new System.Comparison<LogItem>(LogViewerVm.Compare));
			DetailsView.DefaultFilter = o => o is LogItem i && Vm.Pass(i);

			DetailsView.OnGetColumnData = (o, id) => (o as LogItem)?.GetData(id);

			DetailsView.Loaded += (s, e) =>
			{
				// Header ids are set to the lowercased header text once the view is loaded. These
				// ids are what OnGetColumnData passes to LogItem.GetData.
				foreach (var head in DetailsView.ColumnHeaders)
					head.Id = head.Content?.ToString().ToLowerInvariant();
			};

			// The view model's column filter defers to the view's column filters. Changing a
			// filter rebuilds the column value lists.
			Vm.ColumnsFilter = i => DetailsView.PassColumnsFilter(i);
			DetailsView.ColumnFilterChanged += (s, e) => Vm.RecreateColumnValues();
		}

		/// <summary>
		/// Read from DataContext on every access, so it is null when the DataContext is not a
		/// LogViewerVm.
		/// </summary>
		public LogViewerVm Vm => DataContext as LogViewerVm;

		private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			if ((bool)e.NewValue)
			{
				// The handler is subscribed before Initialize. The current clipboard content is
				// then pushed once, so it is shown without waiting for the next clipboard change.
				ClipboardViewer.Instance.OnClipboardDataChanged += Vm.OnClipboardTextChanged;
				Vm.Initialize();
				Vm.OnClipboardTextChanged(ClipboardViewer.Instance.AskCurrentClipboardContent());
			}
			else
			{
				Vm.Stop();
				ClipboardViewer.Instance.OnClipboardDataChanged -= Vm.OnClipboardTextChanged;
			}
		}

		private void Load_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (openFileDialog.ShowDialog() == true)
				Vm.LoadFromFile(openFileDialog.FileName);
		}

		private void Save_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (saveFileDialog.ShowDialog() == true)
			{
				try
				{
					// Takes only the LogItem entries of DetailsView.Items, in the view's order,
					// and writes one FullText per line.
					string content = string.Join(System.Environment.NewLine, DetailsView.Items.OfType<LogItem>().Select(i => i.FullText));
					System.IO.File.WriteAllText(saveFileDialog.FileName, content);
				}
				catch (System.Exception) { }
			}
		}

		private void DeleteAll_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			Vm.RemoveItems(Vm.AllItems);
		}

		private void DeleteSelected_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Copies the selection into a list first, so removal does not change the sequence
			// being read.
			Vm.RemoveItems(DetailsView.SelectedItems.OfType<LogItem>().ToList());
		}

		private void RadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (sender is RadioButton button && button.DataContext is LogViewerVm.ColumnValuesCollection value)
			{
				Vm.ColorByColumn = value.ColumnName;
			}
		}

		private void ScopedTrace_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (wasScopedTraceEnabledBefore == false)
			{
				wasScopedTraceEnabledBefore = true;

				// Widens the content column to 400 and shows the four scoped-trace columns. Later
				// checks leave any layout the user set unchanged.
				ColumnContent.Width = 400;
				ColumnSTType.IsVisible = ColumnSTName.IsVisible = ColumnSTDepth.IsVisible = ColumnSTTime.IsVisible = true;
			}
		}

		private void MakeFirstItem_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			var logItem = ((MenuItem)sender).DataContext;
			if (logItem is LogItem firstTime)
			{
				// Makes the clicked item time zero. For example, an item 2 s after it gets 2 s,
				// and an item 3 s before it gets minus 3 s.
				Vm.AllItems.ForEach(i => i.ElapsedTime = i.DateTime - firstTime.DateTime);
			}
		}

		private void BringSelectionToView_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (DetailsView.SelectedItem != null)
				DetailsView.ScrollIntoView(DetailsView.SelectedItem);
		}
	}

	public class GetColumnColorConverter : System.Windows.Data.IValueConverter
	{
		/// <summary>
		/// Counts palette assignments. The modulo wraps it, so the ninth new string gets Green
		/// again.
		/// </summary>
		private int nextIndex = 0;
		/// <summary>
		/// Shares LightBlue, CornflowerBlue, Goldenrod and Brown with the fixed level colours, so a
		/// new string can match a level's colour.
		/// </summary>
		private readonly System.Windows.Media.Brush[] brushes = { System.Windows.Media.Brushes.Green, System.Windows.Media.Brushes.LightBlue, System.Windows.Media.Brushes.Olive, System.Windows.Media.Brushes.Violet, System.Windows.Media.Brushes.Salmon, System.Windows.Media.Brushes.Goldenrod, System.Windows.Media.Brushes.Brown, System.Windows.Media.Brushes.CornflowerBlue };
		private readonly System.Collections.Generic.Dictionary<string, System.Windows.Media.Brush> brushMap = new();
		private System.Windows.Media.Brush defaultBrush;
		/// <summary>
		/// Resolved on first use. It stays null if the resource is missing or is not a Brush, and
		/// in that case it is looked up again on the next call.
		/// </summary>
		private System.Windows.Media.Brush DefaultBrush => defaultBrush ??= GUIUtils.GetResource("TormeraSkinFGColor", null) as System.Windows.Media.Brush;

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			InitializeBrushes();

			// Null, non-string or empty values all get the default brush.
			if (value is string str && str.Length > 0)
			{
				if (!brushMap.TryGetValue(str, out var brush))
				{
					// For example, the first unknown value gets Green and the next different one
					// gets LightBlue. Repeated values reuse their stored brush.
					brushMap[str] = brush = brushes[(nextIndex++) % brushes.Length];
				}
				return brush;
			}
			return DefaultBrush;
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new System.NotSupportedException();
		}

		private void InitializeBrushes()
		{
			// Seeds the map on the first Convert call only, because the map is never empty
			// afterwards.
			if (brushMap.Count == 0)
			{
				brushMap.Add(string.Empty, DefaultBrush);
				brushMap.Add("DEBUG", System.Windows.Media.Brushes.LightBlue);
				brushMap.Add("INFO", System.Windows.Media.Brushes.CornflowerBlue);
				brushMap.Add("WARN", System.Windows.Media.Brushes.Goldenrod);
				brushMap.Add("ERROR", System.Windows.Media.Brushes.Brown);
			}
		}
	}
}
