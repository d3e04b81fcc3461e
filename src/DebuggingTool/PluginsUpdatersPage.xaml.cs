namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// Interaction logic for PluginsUpdatersPage.xaml
    /// </summary>
    public partial class PluginsUpdatersPage
    {
        public PluginsUpdatersPage()
        {
            // The page has no logic beyond its empty layout.
            InitializeComponent();
        }
    }
}
