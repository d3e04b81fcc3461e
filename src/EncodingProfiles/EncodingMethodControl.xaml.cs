/*
 * Code-behind for the encoding method view. It only loads its component and holds no state or
 * handlers.
 */
using TormeraComponents;
using CytaRo.Converters;
using System.Windows.Controls;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingMethodControl.xaml
    /// </summary>
    public partial class EncodingMethodControl : UserControl
    {
        public EncodingMethodControl()
        {
            InitializeComponent();
        }
    }
}
