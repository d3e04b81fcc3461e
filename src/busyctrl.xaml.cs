/*
 * User control that starts or stops the storyboard resource named "storyBoard" whenever IsAnimated
 * changes. The default is false, so nothing plays until IsAnimated is first set to true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using BelsaTra.Utils;

namespace CytaRo {
    public partial class BusyCtrl : UserControl {

        public BusyCtrl() {
            InitializeComponent();
        }


        public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register(
            "IsAnimated", typeof(bool), typeof(BusyCtrl),
            new PropertyMetadata(false, new PropertyChangedCallback(OnIsAnimatedPropertyChanged))
        );

        protected static void OnIsAnimatedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            BusyCtrl busyCtrl = d as BusyCtrl;
            // d is a BusyCtrl because the property is registered with BusyCtrl as its owner type.
            busyCtrl.startStopAnimation();
        }

        public bool IsAnimated {
            get { return (bool)GetValue(IsAnimatedProperty); }
            set { SetValue(IsAnimatedProperty, value); }
        }

        protected void startStopAnimation() {
            // The storyboard is looked up in the control's resources on every change instead of
            // being kept in a field.
            Storyboard story = GUIUtils.GetResource("storyBoard", Resources) as Storyboard;
            if (IsAnimated) story.Begin();
            else story.Stop();
        }

    }
}
