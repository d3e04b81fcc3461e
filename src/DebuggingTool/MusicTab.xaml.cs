namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// Interaction logic for MusicTab.xaml
    /// </summary>
    public partial class MusicTab
    {
        public MusicTab()
        {
            // The tab has no logic beyond its empty layout.
            InitializeComponent();
        }
    }
}
