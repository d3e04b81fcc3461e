/*
 * User control whose code-behind only declares dependency properties. Through them a host supplies
 * item, additional-layer and icon templates plus two boolean switches, and the control's markup
 * consumes these values.
 */
using TormeraBase;
using CytaRo.MediaManager;
using Microsoft.Web.WebView2.Core;
using RSLogger;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors
{
    /// <summary>
    /// Interaction logic for ImprovedItemsView.xaml
    /// </summary>
    public partial class ImprovedItemsView : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// This is only a CLR wrapper over ItemTemplateProperty: bindings and styles set the
        /// dependency property directly, so logic added to these accessors would not run for them.
        /// </summary>
        public System.Windows.DataTemplate ItemTemplate
        {
            get => (System.Windows.DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate AdditionalLayerTemplate
        {
            get => (DataTemplate)GetValue(AdditionalLayerTemplateProperty);
            set => SetValue(AdditionalLayerTemplateProperty, value);
        }

        public DataTemplate IconTemplate
        {
            get => (DataTemplate)GetValue(IconTemplateProperty);
            set => SetValue(IconTemplateProperty, value);
        }

        public bool ShowRefreshButton
        {
            get => (bool)GetValue(ShowRefreshButtonProperty);
            set => SetValue(ShowRefreshButtonProperty, value);
        }

        public bool ShowInPlaceToggle
        {
            get => (bool)GetValue(ShowInPlaceToggleProperty);
            set => SetValue(ShowInPlaceToggleProperty, value);
        }

        /// <summary>
        /// The three template properties are registered without metadata, so each template is null
        /// until a host sets it.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(ImprovedItemsView));

        public static readonly DependencyProperty AdditionalLayerTemplateProperty = DependencyProperty.Register("AdditionalLayerTemplate", typeof(DataTemplate), typeof(ImprovedItemsView));

        public static readonly DependencyProperty IconTemplateProperty = DependencyProperty.Register("IconTemplate", typeof(DataTemplate), typeof(ImprovedItemsView));

        /// <summary>
        /// Defaults to false, so the refresh switch stays off unless a host turns it on.
        /// </summary>
        public static readonly DependencyProperty ShowRefreshButtonProperty = DependencyProperty.Register("ShowRefreshButton", typeof(bool), typeof(ImprovedItemsView), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to true, unlike ShowRefreshButton, so the in-place switch is on unless a host
        /// sets it to false.
        /// </summary>
        public static readonly DependencyProperty ShowInPlaceToggleProperty = DependencyProperty.Register("ShowInPlaceToggle", typeof(bool), typeof(ImprovedItemsView), new PropertyMetadata(true));
        #endregion Dependency properties
        public ImprovedItemsView()
        {
            InitializeComponent();
        } 
    }
}
