/*
 * Hosts the music universe debug tab. SetDataModel makes the given section data model the
 * DataContext, so the control's bindings resolve against that model.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;

namespace CytaRo.MusicUniverse
{
    /// <summary>
    /// Interaction logic for MUDebugTabUserCtrl.xaml
    /// </summary>
    public partial class MUDebugTabUserCtrl : UserControl
    {
        public MUDebugTabUserCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calling this again with another model rebinds every element in the control that inherits
        /// the DataContext.
        /// </summary>
        public void SetDataModel(MUSectionDataModel dm)
        {
            this.DataContext = dm;
        }
    }
}
