// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    /// <summary>An image with rounded corners (the stand-in draws nothing).</summary>
    public partial class ImageRounded : System.Windows.Controls.Control
    {
        public static readonly System.Windows.DependencyProperty SourceProperty = System.Windows.DependencyProperty.Register(
            nameof(Source), typeof(System.Windows.Media.ImageSource), typeof(ImageRounded), new System.Windows.PropertyMetadata(null));

        public System.Windows.Media.ImageSource Source
        {
            get => (System.Windows.Media.ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }
}

namespace BelsaTra.RSControls.Chart
{
    /// <summary>A chart item drawn as a geometry with a stroke.</summary>
    public partial class GeometryChartItemBase : System.Windows.Controls.Control
    {
        public static readonly System.Windows.DependencyProperty StrokeProperty =
            System.Windows.DependencyProperty.Register(nameof(Stroke), typeof(System.Windows.Media.Brush), typeof(GeometryChartItemBase));

        public System.Windows.Media.Brush Stroke
        {
            get => (System.Windows.Media.Brush)GetValue(StrokeProperty);
            set => SetValue(StrokeProperty, value);
        }
    }
}

namespace BelsaTra.RSControls.Chart
{
    public partial class ChartControl
    {
        /// <summary>The signals and geometries the chart draws.</summary>
        public System.Collections.ObjectModel.ObservableCollection<object> Items { get; } = new System.Collections.ObjectModel.ObservableCollection<object>();
    }
}

namespace BelsaTra.RSControls
{
    public partial class WPFGridViewColumn
    {
        public double MinWidth { get; set; }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenu
    {
        /// <summary>Puts a copy of source (header, command, tooltip) right after anchor, or last when anchor is not in the menu.</summary>
        public void CloneAndInsertItem(CommandMenuItem anchor, CommandMenuItem source)
        {
            if (source == null)
                return;
            var clone = new CommandMenuItem
            {
                Header = source.Header,
                Command = source.Command,
                CommandParameter = source.CommandParameter,
                ToolTip = source.ToolTip,
            };
            var index = Items.IndexOf(anchor);
            Items.Insert(index < 0 ? Items.Count : index + 1, clone);
        }
    }
}
