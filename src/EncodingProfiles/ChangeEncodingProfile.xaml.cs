using TormeraComponents;
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Input;

namespace CytaRo.EncodingProfiles
{
    public partial class ChangeEncodingProfile : WPFDialog
    {
        /// <summary>
        /// Holds the most recently constructed dialog; it is set on construction and never cleared
        /// here.
        /// </summary>
        public static ChangeEncodingProfile LastInstance { get; set; }

        public ChangeEncodingProfile(bool allowOriginalFormat)
        {
            InitializeComponent();

            DataContext = EncodingProfilesDataModel.Instance;

            LastInstance = this;

            // The radio buttons start from the model's current conversion setting.
            if (EncodingProfilesDataModel.Instance.EnableConvertVideo)
                radioBtnEnableConvert.IsChecked = true;
            else
                radioBtnKeepOriginal.IsChecked = true;

            if (!allowOriginalFormat)
                conversionModePanel.Visibility = Visibility.Collapsed;
        }

        protected override void OnOk()
        {
            // An unchecked or indeterminate button counts as keeping the original format.
            EncodingProfilesDataModel.Instance.EnableConvertVideo = radioBtnEnableConvert.IsChecked ?? false;

            videoCombo.SaveChanges();

            base.OnOk();
        }

        public static void SelectVideoProfile(bool allowOriginalFormat, Window parentWindow = null)
        {
            ChangeEncodingProfile window = new ChangeEncodingProfile(allowOriginalFormat);

            // An owner window that is not yet loaded is replaced by the main window.
            window.Owner = parentWindow?.IsLoaded == true ? parentWindow : Application.Current.MainWindow;

            window.ShowDialog();
        }

        /// <summary>
        /// Opens the dialog with both conversion modes offered, owned by the given window.
        /// </summary>
        public static void OpenDialog(Window parentWindow = null)
        {
            SelectVideoProfile(true, parentWindow);
        }

        private void WPFDialog_LeftButtonClick(object sender, EventArgs e)
        {
            ApplicationCommands.Help.Execute(null, sender as System.Windows.Controls.Button);
        }
    }
}
