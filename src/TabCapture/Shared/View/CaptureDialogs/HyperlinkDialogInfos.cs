/*
 * Immutable pair of a hyperlink's display text and target URL, both set once through the
 * constructor and read through getters.
 */
namespace CytaRo.TabCapture.Shared.View.CaptureDialogs
{
    /// <summary>
    /// Defines the information for detailed dialogs.
    /// </summary>
    public class HyperlinkDialogInfos
    {
        public string HyperlinkText { get; }

        public string HyperlinkURL { get; }

        public HyperlinkDialogInfos(string hyperlinkText, string hyperlinkURL)
        {
            this.HyperlinkText = hyperlinkText;
            this.HyperlinkURL = hyperlinkURL;
        }
    }
}
