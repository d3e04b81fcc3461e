/*
 * Code-behind that only loads the control's XAML through InitializeComponent and adds no logic of
 * its own.
 */
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for LocalPluginStatusControl.xaml
    /// </summary>
    public partial class LocalPluginStatusControl : UserControl
    {
        public LocalPluginStatusControl()
        {
            InitializeComponent();
        }
    }
}
