/*
 * Bottom button strip of the main window. Every click is forwarded to the matching handler on the
 * mainWnd field, which its owner must assign; clicks before that are ignored.
 */
using System.Windows;
using System.Windows.Controls;

using BelsaTra.Utils;

namespace CytaRo
{
    public partial class MainWnd_BottomButtons : UserControl
    {
        internal MainWnd mainWnd;

        public MainWnd_BottomButtons()
        {
            // Both the outer and the inner trace scopes surround only the XAML initialization.
            using (new ScopedTraceNETSafe("MainWnd_BottomButtons.InitializeComponent",this))
            {
                using (new ScopedTraceNETSafe("InitializeComponent", this))
                {
                    InitializeComponent();
                }
            }
        }

        private void buttonAccount_Click(object sender, RoutedEventArgs e)
        {
            // The null check drops clicks that arrive before mainWnd has been set.
            if(mainWnd!=null)
                mainWnd.buttonAccount_Click(sender, e);
        }

        private void buttonOptions_Click(object sender, RoutedEventArgs e)
        {
            if(mainWnd!=null)
                mainWnd.buttonOptions_Click(sender, e);
        }

        private void buttonUpdate_Click(object sender, RoutedEventArgs e)
        {
            if(mainWnd!=null)
                mainWnd.buttonUpdate_Click(sender, e);
        }
    
        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            if(mainWnd!=null)
                mainWnd.buttonHelp_Click(sender, e);
        }
    }
}
