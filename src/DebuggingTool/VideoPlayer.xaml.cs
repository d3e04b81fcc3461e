using System.Windows.Controls;

namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// Interaction logic for VideoPlayer.xaml
    /// </summary>
    public partial class VideoPlayer : UserControl
    {
        public VideoPlayer()
        {
            // The markup is empty, so this control shows nothing yet.
            InitializeComponent();
        }
    }
}
