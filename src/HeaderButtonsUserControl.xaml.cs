/*
 * Code-behind for a header control that exposes content and tool tips for a left and a right
 * element as dependency properties, so markup can set or bind them; the control holds no other
 * logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for HeaderButtonsUserControl.xaml
    /// </summary>
    public partial class HeaderButtonsUserControl : UserControl
    {
        /// <summary>
        /// Registered without metadata, so each property defaults to null and has no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty LeftContentProperty = DependencyProperty.Register("LeftContent", typeof(object), typeof(HeaderButtonsUserControl));
        public static readonly DependencyProperty LeftToolTipProperty = DependencyProperty.Register("LeftToolTip", typeof(string), typeof(HeaderButtonsUserControl));
        public static readonly DependencyProperty RightContentProperty = DependencyProperty.Register("RightContent", typeof(object), typeof(HeaderButtonsUserControl));
        public static readonly DependencyProperty RightToolTipProperty = DependencyProperty.Register("RightToolTip", typeof(string), typeof(HeaderButtonsUserControl));

        public HeaderButtonsUserControl()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// As with any WPF dependency property, bindings and styles set the value directly rather
        /// than through this wrapper, so logic placed in a setter would not run for them.
        /// </summary>
        public object LeftContent
        {
            get { return GetValue(LeftContentProperty); }
            set { SetValue(LeftContentProperty, value); }
        }
        public string LeftToolTip
        {
            get { return (string)GetValue(LeftToolTipProperty); }
            set { SetValue(LeftToolTipProperty, value); }
        }

        public object RightContent
        {
            get { return GetValue(RightContentProperty); }
            set { SetValue(RightContentProperty, value); }
        }
        public string RightToolTip
        {
            get { return (string)GetValue(RightToolTipProperty); }
            set { SetValue(RightToolTipProperty, value); }
        }

        #endregion
    }
}
