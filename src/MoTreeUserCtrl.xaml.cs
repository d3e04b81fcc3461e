/*
 * A tree user control defined in XAML; its constructor only loads the markup.
 */
using MOP;
using System.Windows;
using System.Windows.Controls;


namespace CytaRo
{
    public partial class MoTreeUserCtrl : UserControl
    {
        public MoTreeUserCtrl()
        {
            this.InitializeComponent();
        }
    }
}
