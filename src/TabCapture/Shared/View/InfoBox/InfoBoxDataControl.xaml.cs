/*
 * A WPF user control that shows info box data. It exposes a CornerRadius dependency property for
 * the hosting view to set. The hyperlink click handler passes the link's target to
 * BrowsingHelper.openUrl. The visibility button toggles the expanded state on the
 * InfoBoxDataController it finds in DataContext.
 */
using TormeraCapture.Shared.InfoBox;
using TormeraComponents.Utils;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.InfoBox;
/// <summary>
/// Interaction logic for InfoBoxDataControl.xaml
/// </summary>
public partial class InfoBoxDataControl : UserControl
{
    //----------------------------------------------
    /// <summary>
    /// The corner radius of the box, set by the view that shows it.
    /// </summary>
    public static readonly System.Windows.DependencyProperty CornerRadiusProperty =
        System.Windows.DependencyProperty.Register(nameof(CornerRadius), typeof(System.Windows.CornerRadius), typeof(InfoBoxDataControl));

    public System.Windows.CornerRadius CornerRadius
    {
        get { return (System.Windows.CornerRadius)GetValue(CornerRadiusProperty); }
        set { SetValue(CornerRadiusProperty, value); }
    }

    #region Constructor.

    public InfoBoxDataControl()
    {
        // Loads the XAML markup, so the named elements and click handlers exist only after this
        // call.
        InitializeComponent();
    }

    #endregion

    //----------------------------------------------
    #region Button functions.

    void Hyperlink_MoreInfo_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        // If the sender is not a Hyperlink, the conditional access yields null and openUrl
        // receives null.
        BrowsingHelper.openUrl((sender as System.Windows.Documents.Hyperlink)?.NavigateUri.ToString());
    }

    private void InfoBoxDataVisibilitiButton_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        // Before a controller is bound, DataContext may be null or another type, and then the
        // click does nothing.
        if (DataContext is not InfoBoxDataController infoBoxDataController) 
            return;

        // Asks for the opposite of the current state, so a box that is expanded (true) is told
        // false.
        infoBoxDataController.SetInfoBoxDataVisibiliti(!infoBoxDataController.IsInfoBoxDataExpanded);
    }

    #endregion
}
