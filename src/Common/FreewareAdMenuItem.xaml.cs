/*
 * A menu item that shows one MenuAd through data binding and, when clicked, opens the ad button's
 * link in a browser, falling back to a fixed site when the ad has no button.
 */
using Dialog_API.FreewareAds;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Common
{
    /// <summary>
    /// Interaction logic for FreewareAdMenuItem.xaml
    /// </summary>
    public partial class FreewareAdMenuItem : MenuItem
    {
        private readonly MenuAd menuAd;

        public FreewareAdMenuItem(MenuAd menuAd)
        {
            InitializeComponent();
            this.DataContext = this.menuAd = menuAd;
        }

        void AdButton_Click(object sender, RoutedEventArgs e)
        {
            TormeraComponents.Utils.BrowsingHelper.openUrl(menuAd.Button?.url ?? "http://tormera.com", false);
        }
    }
}
