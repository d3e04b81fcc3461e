using System.Windows.Controls;

namespace CytaRo.Options
{
    /// <summary>
    /// Interaction logic for Page_AiImprovers.xaml
    /// </summary>
    public partial class Page_AiImprovers : UserControl
    {
        public Page_AiImprovers()
        {
            // Builds the controls declared in the XAML; named elements are null before this runs.
            InitializeComponent();
        }
    }
}
