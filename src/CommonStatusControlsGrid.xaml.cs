/*
 * A status strip bound to the shared PPQCountersAndStatus instance. Its buttons open the main
 * window's filter settings, show or hide the PPQ dialog, or open the encoding profile dialog.
 * CommonStatusDesignModeData gives fixed sample values for the designer.
 */
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;
using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CommonStatusControlsGrid.xaml
    /// </summary>
    public partial class CommonStatusControlsGrid : UserControl
    {
        public CommonStatusControlsGrid()
        {
            InitializeComponent();
            // Every grid binds to the same singleton, so all of them show the same counters.
            DataContext = PPQCountersAndStatus.Instance;            
        }

        private void buttonNegativeFilter_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current.MainWindow as MainWnd).showFilterSettingsAdvancedDialog();
        }

        private void buttonShowHidePPQ_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current.MainWindow as MainWnd).ShowOrHidePPQDialog();
        }

        private void buttonChangeProfiles_Click(object sender, RoutedEventArgs e)
        {
            TabConverterNormalView.ChangeEncodingProfileDialog();
        }
    }

    /// <summary>
    /// Sample data: PPQ hidden, counters set to 3333 and 666, and fixed profile strings.
    /// </summary>
    class CommonStatusDesignModeData : PPQCountersAndStatus
    {        
        public CommonStatusDesignModeData() 
        {        
            this.IsPPQVisible = false;

            this.ProcessingCounter = 3333;
            this.FilteredCounter = 666;
        }

        public string Name
        {
            get { return ""; }
        }

        public bool IsUserDefined
        {
            get { return false; }
        }

        public bool IsDeviceSpecific
        {
            get { return false; }
        }

        public string Description
        {
            get { return "Description"; }
            // The setters throw away any value, so the getters always return the same constant.
            set { }
        }

        public string LongDescription
        {
            get { return "LongDescription"; }
            set { }
        }

        public string AudioProfileName
        {
            get { return "WMA"; }
            set { }
        }

        public string VideoProfileName
        {
            get { return "WMV"; }
            set { }
        }
        public string IconName 
        { 
            get { return "universal_pc_video"; }            
        }
    } 
}
