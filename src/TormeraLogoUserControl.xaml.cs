/*
 * Fills the logo text block with three runs built from elements 1 to 3 of a four-element array
 * taken from the view. A null array or any other length leaves the block untouched. In the music
 * recorder view, all three runs get a resource-bound font size and superscript alignment.
 */
using System.Windows.Controls;
using System.Windows.Documents;

namespace CytaRo
{
    /// <summary>
    /// TormeraLogoUserControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TormeraLogoUserControl : UserControl
    {
        public TormeraLogoUserControl()
        {
            InitializeComponent();
        }

        public void setViewDependentTitleAndResourceKeys()
        {
            string[] parts = TormeraComponents.TormeraView.Instance.getTormeraInAppLogo();
            // Element 0 is not used here.
            if (parts?.Length == 4)
            {
                Run part1 = new Run();
                Run part2 = new Run();
                Run part3 = new Run();

                part1.SetValue(Run.TextProperty, parts[1]);
                part2.SetValue(Run.TextProperty, parts[2]);
                part3.SetValue(Run.TextProperty, parts[3]);

                if (TormeraComponents.TormeraInfo.Instance.IsTormeraMusicRecorderView)
                {
                    // SetResourceReference keeps the size tied to the resource key, so a change to
                    // that resource restyles the runs.
                    part1.SetResourceReference(Run.FontSizeProperty, "TormeraFontSizeProductLogoAsTextSubscriptAppendix");
                    part1.SetValue(Run.BaselineAlignmentProperty, System.Windows.BaselineAlignment.Superscript);
                    part2.SetResourceReference(Run.FontSizeProperty, "TormeraFontSizeProductLogoAsTextSubscriptAppendix");
                    part2.SetValue(Run.BaselineAlignmentProperty, System.Windows.BaselineAlignment.Superscript);
                    part3.SetResourceReference(Run.FontSizeProperty, "TormeraFontSizeProductLogoAsTextSubscriptAppendix");
                    part3.SetValue(Run.BaselineAlignmentProperty, System.Windows.BaselineAlignment.Superscript);
                }

                // Runs are appended, so each call adds three more runs to the existing inlines.
                tormeraLogoAsText.Inlines.Add(part1);
                tormeraLogoAsText.Inlines.Add(part2);
                tormeraLogoAsText.Inlines.Add(part3);
            }
        }
    }
}
