/*
 * Code-behind for a user control whose constructor only builds the content declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents.DebuggingTool;
using TormeraMediaServer;
using GalaSoft.MvvmLight.Threading;
using MediaManager;
using BelsaTra.RSControls.CommandMenuFramework;
using MediaManager.Model;

namespace CytaRo.DebuggingTool
{
    public partial class MissingFramesPage : UserControl
    {
        public MissingFramesPage()
        {
            InitializeComponent();
        }
    }
}
