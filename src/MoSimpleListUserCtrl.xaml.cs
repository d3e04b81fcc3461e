/*
 * A list user control defined in XAML. Its constructor loads the markup inside a ScopedTraceNET
 * scope. Its measure and arrange passes hand the base layout call to ProfileHelper.Profile as a
 * delegate and return the size that call yields.
 */
using MOP;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;


namespace CytaRo
{
    public partial class MoSimpleListUserCtrl : UserControl
    {
        public MoSimpleListUserCtrl() 
        {
            using (new ScopedTraceNET("MoSimpleListUserCtrl.InitializeComponent"))
            {
                InitializeComponent();
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return ProfileHelper.Profile("MeasureOverride", this, () => base.MeasureOverride(availableSize));
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return ProfileHelper.Profile("ArrangeOverride", this, () => base.ArrangeOverride(arrangeBounds));
        }
    }
}
