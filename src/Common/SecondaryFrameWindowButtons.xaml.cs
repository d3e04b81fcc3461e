/*
 * Caption buttons for a secondary frame that pass maximize and minimize on to the hosting MainWnd
 * and route exit through Exit, which first asks the optional CanExit callback, then either calls
 * the main window's exit handler or resumes navigation activity and closes only the secondary
 * frame.
 */
using BelsaTra.RSControls;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Common
{
    public partial class SecondaryFrameWindowButtons : UserControl
    {
        public SecondaryFrameWindowButtons()
        {
            InitializeComponent();

            SnapLayoutHelper.RegisterSnapLayout(this, MaximizeButton, RestoreButton);
        }


        /// <summary>
        /// Looked up from the visual tree on each access, so it is null until the control sits
        /// inside a MainWnd, hence the ?. calls.
        /// </summary>
        public MainWnd MainWnd
        {
            get { return Window.GetWindow(this) as MainWnd; }
        }

        public CanExitDelegate CanExit { get; set; }

        private async void buttonExit_Click(object sender, RoutedEventArgs e)
        {
            await Exit(true);
        }

        private void buttonMaximize_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.buttonMaximize_Click(sender, e);
        }

        private void buttonMinimize_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.buttonMinimize_Click(sender, e);
        }

        public async Task Exit(bool closeTormera = false)
        {
            // Without a CanExit callback exit always proceeds; a false result cancels it.
            if (CanExit == null || await CanExit.Invoke(closeTormera))
            {
                if (closeTormera)
                {
                    MainWnd?.buttonExit_Click(null, null);
                }
                else
                {
                    await TormeraComponents.Utils.ActivityFlowHelpers.ResumeNavigateActivity();
                    MainWnd?.CloseSecondaryFrame();
                }
            }
        }

        public delegate Task<bool> CanExitDelegate(bool closeTormera);
    }
}
