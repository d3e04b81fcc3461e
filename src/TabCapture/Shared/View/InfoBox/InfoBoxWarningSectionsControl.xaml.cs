/*
 * Control that shows an info box's warning sections, taking its InfoBoxController through a
 * bindable dependency property. A "more info" hyperlink in it opens its target URI through the
 * browsing helper.
 */
using TormeraCapture.Shared.InfoBox;
using TormeraComponents.Utils;
using System.Windows;
using System.Windows.Documents;



namespace CytaRo.TabCapture.Shared.View.InfoBox
{
    /// <summary>
    /// Interaction logic for InfoBoxWarningSectionsControl.xaml
    /// </summary>
    public partial class InfoBoxWarningSectionsControl
    {
        public InfoBoxController InfoBox
        {
            get { return (InfoBoxController)GetValue(InfoBoxControllerProperty); }
            set { SetValue(InfoBoxControllerProperty, value); }
        }

        /// <summary>
        /// Registered under the CLR property name "InfoBox", which bindings must use, with a null
        /// default.
        /// </summary>
        public static readonly DependencyProperty InfoBoxControllerProperty = DependencyProperty.Register(nameof(InfoBox), typeof(InfoBoxController), typeof(InfoBoxWarningSectionsControl), new UIPropertyMetadata(null));

        public InfoBoxWarningSectionsControl()
        {
            InitializeComponent();
        }

        private void Hyperlink_MoreInfo_Click(object sender, RoutedEventArgs e)
        {
            // Opens the URI set on whichever hyperlink raised the click.
            BrowsingHelper.openUrl((sender as Hyperlink)?.NavigateUri.ToString());
        }
    }
}
