/*
 * Code-behind for the options command menu. Its constructor only builds the XAML-defined content.
 */
using BelsaTra.RSControls.CommandMenuFramework;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using ImproveFiles.VideoImprover.Cloud;
using ImproveFiles.VideoImprover;
using ImproveFiles.ColorImprover;
using ImproveFiles.AI;

namespace CytaRo.ParamsEditors.VideoImprover {
    /// <summary>
    /// Interaction logic for OptionsMenu.xaml
    /// </summary>
    public partial class OptionsMenu : CommandMenu {
        public OptionsMenu() {
            InitializeComponent();
        }
    }
}
