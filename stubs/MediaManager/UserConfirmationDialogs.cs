// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace UserConfirmationDialogs
{
    public partial class AskPinDlg
    {

        public bool DontAskAgain { get; set; }

        public void ShowDialog()
        {
        }
        public static void ShowWarning()
        {
        }
    }
}
