/*
 * Defines a user control with two dependency properties that drive a hint text block declared in
 * its markup. HintText shows or collapses the block, and HintTextStyle sets the block's style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.BaseServices;
using BelsaTra.BaseServices.DebugUtils;
using ManagedInterfaces;
using TormeraComponents;
using MOP;

namespace CytaRo
{
    public partial class MovieTagsListCtrl : UserControl
    {
        #region declarations
        #region Linked Dependency Properties
        public static readonly DependencyProperty HintTextProperty = DependencyProperty.Register(
        "HintText", typeof(string), typeof(MovieTagsListCtrl), new FrameworkPropertyMetadata(string.Empty, OnHintTextPropertyChanged));

        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }
        /// <summary>
        /// Runs only when the value changes, so until HintText is first set the block keeps the
        /// visibility given in markup. Null or empty text collapses the block, and any other text
        /// makes it visible.
        /// </summary>
        private static void OnHintTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MovieTagsListCtrl pMvListCtrl = d as MovieTagsListCtrl;
            pMvListCtrl.hintTextBlock.Visibility = string.IsNullOrEmpty(pMvListCtrl.HintText) ? Visibility.Collapsed : Visibility.Visible;
        }
        public static readonly DependencyProperty HintTextStyleProperty = DependencyProperty.Register(
        "HintTextStyle", typeof(Style), typeof(MovieTagsListCtrl), new FrameworkPropertyMetadata(null, OnHintTextStylePropertyChanged));

        /// <summary>
        /// Applied only when the new value is a Style. Setting the property to null leaves the last
        /// style on the block.
        /// </summary>
        private static void OnHintTextStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MovieTagsListCtrl pMvListCtrl = d as MovieTagsListCtrl;
            if (null != e.NewValue as Style)
                pMvListCtrl.hintTextBlock.Style = (Style)e.NewValue;
        }
        public Style HintTextStyle
        {
            get { return (Style)GetValue(HintTextStyleProperty); }
            set { SetValue(HintTextStyleProperty, value); }
        }
        #endregion // Linked Dependency Properties

        #endregion // declarations

        public MovieTagsListCtrl()
        {
            InitializeComponent();
        }
    }
}
