/*
 * A small modal notice window that stays over the application's main window, shows the system
 * information icon, and reports in ButtonClicked whether the user pressed the user-plugins button
 * (UserPlugins) or closed it some other way (None).
 */
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using System.Drawing;
using System.Windows.Media.Imaging;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for AreYouSatisfiedWithSearchResults.xaml
    /// </summary>
    public partial class AreYouSatisfiedWithSearchResults : WPFWindow
    {
        public enum UserChoice { None, UserPlugins };

        public AreYouSatisfiedWithSearchResults()
        {

            // The owner is set before InitializeComponent, so the window is owned by the main
            // window from the start.
            this.Owner = System.Windows.Application.Current.MainWindow;

            InitializeComponent();

            Icon icon = SystemIcons.Information;
            // Turns the icon's native handle into a WPF image; Int32Rect.Empty takes the whole
            // icon.
            BitmapSource imageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            this.iconImage.Source = imageSource;

            // None is the default, so any close other than the button leaves None.
            this.ButtonClicked = UserChoice.None;
        }

        ////////////////////////////////////////////////////////////////////////

        private void onUserPluginsButtonClicked(object sender, RoutedEventArgs e)
        {
            // The choice is stored before Close, so a caller that reads ButtonClicked after the
            // window closes sees UserPlugins.
            this.ButtonClicked = UserChoice.UserPlugins;
            this.Close();
        }

        ////////////////////////////////////////////////////////////////////////        

        public UserChoice ButtonClicked { get; private set; }
    }
}
