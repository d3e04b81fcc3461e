/*
 * Shows the plugin list and, while cloud processing is on, adds one column per cloud queue with
 * that plugin's performance estimate. On load it subscribes to queue list changes to rebuild those
 * columns, and ties the list content margin to the grid header height. The cells of each queue
 * column multi-bind the row's PluginVm and CloudVm.DummyCounter. A converter then looks up the
 * estimate by plugin and queue name and wraps it in PluginPerformanceItem for display.
 */
using ImproveFiles.AI;
using ImproveFiles.VideoImprover;
using ImproveFiles.VideoImprover.Cloud;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CytaRo.Converters;
using ImproveFiles.VideoImprover.Cloud.jData;

namespace CytaRo.ParamsEditors.VideoImprover
{
    /// <summary>
    /// Interaction logic for PluginsControl.xaml
    /// </summary>
    public partial class PluginsControl : UserControl
    {
        public PluginsControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty ShowListGroupHeaderProperty =
            DependencyProperty.Register("ShowListGroupHeader",
                typeof(bool),
                typeof(PluginsControl),
                new PropertyMetadata(true));

        public bool ShowListGroupHeader
        {
            get => (bool)GetValue(ShowListGroupHeaderProperty);
            set => SetValue(ShowListGroupHeaderProperty, value);
        }

        private void WPFListView_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is VideoParamsEditorVm vm)
            {
                // Every change to the queue list rebuilds the columns, so added or removed queues
                // show up at once.
                vm.CloudVm.Queues.All.CollectionChanged += (s, _) => UpdateQueueColumns();
                UpdateQueueColumns();
            }

            var listView = (ListView)sender;
            // The margin binding is set only when both the header presenter and the scroll
            // presenter tagged "ListContent" are found, and otherwise the layout is left alone.
            if (listView.FindVisualChild<GridViewHeaderRowPresenter>() is { } gridViewHeaderRowPresenter
                && listView.FindVisualChildren<ScrollContentPresenter>().FirstOrDefault(c => c.Tag is string { } value && value == "ListContent") is { } scrollContentPresenter)
            {
                // Binding to ActualHeight keeps the margin in step whenever the header height
                // changes, and ScaleThicknessConverter gets Thickness(0, -1, 0, 0) as its
                // parameter.
                scrollContentPresenter.SetBinding(MarginProperty, new Binding("ActualHeight")
                {
                    Source = gridViewHeaderRowPresenter,
                    Converter = new ScaleThicknessConverter(),
                    ConverterParameter = new Thickness(0, -1, 0, 0)
                });
            }
        }

        private void UpdateQueueColumns()
        {
            var columns = ((GridView)ListView.View).Columns;

            // ToList copies the matches first, so removing columns does not change the collection
            // being enumerated.
            foreach (var column in columns.OfType<QueueColumn>().ToList())
            {
                columns.Remove(column);
            }

            // Assumes the DataContext is a VideoParamsEditorVm, and any other object makes this
            // cast throw.
            var cloudVm = ((VideoParamsEditorVm)DataContext).CloudVm;
            if (cloudVm.IsEnabled)
            {
                // Queue columns go before the last column, which needs at least one column: with 4
                // columns and 2 queues they land at 3 and 4, and the last column moves to 5.
                var index = columns.Count - 1;
                foreach (var queue in cloudVm.Queues.All)
                {
                    columns.Insert(index++, new QueueColumn(queue, cloudVm));
                }
            }
        }

        private class QueueColumn : WPFGridViewColumn
        {
            public QueueColumn(QueueInfo queue, CloudVm cloudVm)
            {
                // The QueueInfo object itself is the header content.
                Header = queue;

                MinWidth = 80;
                // A NaN width lets the column size to its content, but never narrower than 80.
                Width = double.NaN;

                var presenter = new FrameworkElementFactory(typeof(ContentControl));

                var multiBinding = new MultiBinding
                {
                    Converter = new CustomConverter(queue, cloudVm)
                };
                multiBinding.Bindings.Add(new Binding());
                // The conversion does not use DummyCounter, but binding it makes the cells re-run
                // the converter whenever the counter changes.
                multiBinding.Bindings.Add(new Binding(nameof(CloudVm.DummyCounter)) { Source = cloudVm});

                presenter.SetValue(ContentControl.ContentProperty, multiBinding);

                CellTemplate = new DataTemplate
                {
                    VisualTree = presenter
                };
            }

            private class CustomConverter : Converters.OneWayMultiConverter<PluginVm, int>
            {
                private readonly QueueInfo queue;
                private readonly CloudVm cloudVm;

                public CustomConverter(QueueInfo queue, CloudVm cloudVm)
                {
                    this.queue = queue;
                    this.cloudVm = cloudVm;
                }

                protected override object Convert(PluginVm plugin, int dummyCounter, object parameter)
                {
                    // Returns null when the cloud knows no plugin with this name or that plugin
                    // has no estimate for this queue, which leaves the cell empty.
                    if (cloudVm.FindPlugin(plugin.Name)?.FindPerformanceEstimation(queue.Name) is { } estimation)
                    {
                        return new PluginPerformanceItem(estimation);
                    }

                    return null;
                }
            }
        }
    }

    public class PluginPerformanceItem
    {
        private readonly QueuePerformanceEstimation performanceEstimation;

        public PluginPerformanceItem(QueuePerformanceEstimation performanceEstimation)
        {
            this.performanceEstimation = performanceEstimation;
        }

        public string QueueName => performanceEstimation.queue;
        public double QueueTime => performanceEstimation.queueTime;
        public double ProcessingTime => performanceEstimation.processingTime;
        /// <summary>
        /// Sum of waiting and processing time, so 30 and 90 give 120.
        /// </summary>
        public double TotalTime => QueueTime + ProcessingTime;
        public int Price => performanceEstimation.price;
        public string SimpleError => ErrorHelper.GetSimpleError(performanceEstimation);
        public string DetailedError => ErrorHelper.GetDetailedError(performanceEstimation);
    }
}
