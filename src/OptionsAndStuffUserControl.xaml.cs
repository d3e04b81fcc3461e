/*
 * A user control that passes most of its button clicks on to the main window's handlers. In a
 * Windows Store build the help button invokes help directly. In other builds it opens a context
 * menu at the mouse pointer. The enclosing popup is held open while that menu is shown, and on
 * close the popup shuts unless the pointer is still over it.
 */
using TormeraComponents;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CytaRo
{
    /// Interaction logic for OptionsAndStuffUserControl.xaml
    public partial class OptionsAndStuffUserControl : UserControl
    {
        public OptionsAndStuffUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is null when the main window is not a MainWnd, and the forwarding handlers then do
        /// nothing.
        /// </summary>
        public MainWnd MainWnd => Application.Current.MainWindow as MainWnd;

        private void buttonAccount_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.buttonAccount_Click(sender, e);
        }

        private void buttonOptions_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.buttonOptions_Click(sender, e);
        }

        private void buttonSwitchSkin_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.buttonSwitchSkin_Click(sender, e);
        }

        private void buttonTormeraAppsTab_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.buttonTormeraAppsTab_Click(sender, e);
        }

        private void buttonHelpAndMore_Click(object sender, RoutedEventArgs e)
        {
            if (TormeraInfo.Instance.IsWindowsStore)
            {
                Help.InvokeHelp(null);
            }
            else
            {
                buttonSubMenu_Click(sender, "HelpAndAbout");
            }
        }

        private void giveFeedbackHyperlink_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.giveFeedbackHyperlink_Click(sender, e);
        }

        private void buttonSubMenu_Click(object sender, string menuResId)
        {
            var btn = sender as Button;
            var popup = GUIUtils.FindLogicalAncestorByType<OptionsAndStuffPopup>(btn);

            // InhibitClosing is raised before the menu opens and lowered only in the Closed
            // handler below.
            if (popup != null)
                popup.InhibitClosing = true;

            // The resource must resolve to a ContextMenu, because the following lines dereference
            // it without a check.
            var cm = GUIUtils.GetResource(menuResId, MainWnd?.Resources) as ContextMenu;

            cm.PlacementTarget = null;
            cm.Placement = PlacementMode.MousePoint;
            cm.IsOpen = true;

            // The handler is assigned null first so that the lambda can name itself and
            // unsubscribe, which stops handlers from piling up on repeated opens.
            RoutedEventHandler onClosed = null;
            onClosed = (s, e1) =>
            {
                cm.Closed -= onClosed;
                if (popup != null)
                {
                    popup.InhibitClosing = false;
                    // A pointer still over the popup leaves it open.
                    if (!popup.IsMouseOver)
                        popup.IsOpen = false;
                }
            };
            cm.Closed += onClosed;
        }
    }
}
