// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.Chart
{
    public partial class ChartControl : System.Windows.Controls.ContentControl
    {
        public object NewContainerForItem { get; set; }

        public void SetCrosshair(BelsaTra.RSControls.Chart.Signal wave, int arg2, object vertical)
        {
        }

        public BelsaTra.RSControls.Chart.ZoomLevelInfo2 ZoomLevel { get; set; } = new BelsaTra.RSControls.Chart.ZoomLevelInfo2();

        public object Crosshair1X { get; set; }

        public void ZoomIn(double? playbackPosition, int arg2)
        {
        }

        public void ZoomOut(double? playbackPosition, int arg2)
        {
        }

        public void Fit(object horizontal, System.Windows.Thickness? arg2)
        {
        }

        public BelsaTra.RSControls.Chart.MainCanvas MainCanvas { get; set; }

        public BelsaTra.RSControls.Chart.RealPoint GetRealPoint(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            return new BelsaTra.RSControls.Chart.RealPoint();
        }

        public void Offset(object arg1, int arg2)
        {
        }
    }

    public partial class GeometryChartItem : BelsaTra.RSControls.Chart.GeometryChartItemBase
    {
    }

    public partial class Signal : BelsaTra.RSControls.Chart.GeometryChartItemBase
    {

        public BelsaTra.RSControls.Chart.ZoomLevelInfo zoomLevel { get; set; } = new BelsaTra.RSControls.Chart.ZoomLevelInfo();
        public virtual System.Windows.Rect Bounds { get; set; }
    }

    public partial class ZoomLevelInfo
    {

        public double Height { get; set; }
        public double Y1 { get; set; }
    }


    public partial class MainCanvas
    {
        public bool ClipToBounds { get; set; }
    }

    public partial class RealPoint
    {
        public double X { get; set; }
    }

    public partial class ZoomLevelInfo2
    {

        public double X1 { get; set; }
        public double Width { get; set; }

        public double X2 { get; set; }
    }

}
