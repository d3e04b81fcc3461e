/*
 * A user control that exposes one bindable dependency property, TargetGroupType, and whose
 * constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

using TormeraComponents;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    // describes Encoding Group Types tabs of control
    public partial class EncodingAffectedAreaListControl : UserControl
    {
        /// <summary>
        /// With no metadata, the default is the EncodingGroupType member whose value is zero, and
        /// no change callback runs.
        /// </summary>
        public static readonly DependencyProperty TargetGroupTypeProperty =
            DependencyProperty.Register(
                "TargetGroupType",
                typeof(EncodingGroupType),
                typeof(EncodingAffectedAreaListControl));

        public EncodingGroupType TargetGroupType
        {
            get { return (EncodingGroupType)GetValue(TargetGroupTypeProperty); }
            set { SetValue(TargetGroupTypeProperty, value); }
        }

        public EncodingAffectedAreaListControl()
        {
            this.InitializeComponent();
        }
    }
}
