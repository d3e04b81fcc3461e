using System.Windows.Controls;
using System.Windows.Input;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CaptureVideoItemListHeaderControl.xaml
    /// </summary>
    public partial class CaptureVideoItemListHeaderControl : UserControl
    {
        /// <summary>
        /// Null until SetViewModel runs. The sort handlers dereference it, so that call must come
        /// first.
        /// </summary>
        private CaptureVideoItemListHeaderControlViewModel viewModel = null;

        public CaptureVideoItemListHeaderControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Init must run before SelectedItem is read. Applying the initial item writes the same
        /// order back to the config and sorts the list. With no selected item, the list keeps its
        /// current order.
        /// </summary>
        public void SetViewModel(CaptureVideoItemListHeaderControlViewModel viewModel)
        {
            // save viewmodel
            this.viewModel = viewModel;

            // register data modell at datacontext
            this.DataContext = viewModel.dataModel.VideoDataModel;

            // set viewmodel for filter bar
            filterBar.SetViewModel(new CaptureVideoFilterBarViewModel(viewModel.dataModel, viewModel.listCapturedItems));

            // init sortorder popup with config from datamodel
            popupSortOrder.Init(viewModel.dataModel.VideoDataModel.Config.ItemsSortOrder);

            // set current selected sort item
            CaptureVideoSortOrderViewModel.SortOrderItem initSortItem = popupSortOrder.ViewModel.SelectedItem;

            // set sort order 
            if( initSortItem != null )
                PopupSortOrder_SortOrderChanged(initSortItem);
        }


        private void buttonSortOrder_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // highlight pressed button
            buttonSortOrder.IsChecked = true;

            // listen for sort order changes
            popupSortOrder.SortOrderChanged -= PopupSortOrder_SortOrderChanged;
            // Removing first keeps a single subscription however often the button is pressed, so
            // each change is applied once.
            popupSortOrder.SortOrderChanged += PopupSortOrder_SortOrderChanged;

            // show sort order popup window
            popupSortOrder.Open();                   
        }


        private void PopupSortOrder_SortOrderChanged(CaptureVideoSortOrderViewModel.SortOrderItem sortOrderItem)
        {
            // store sortorder
            viewModel.dataModel.VideoDataModel.Config.ItemsSortOrder = sortOrderItem.SortOrder;

            // update tooltop
            buttonSortOrder.ToolTip = string.Format(GUIUtils.GetStringResource("listHeader_sortOrder_tt"), popupSortOrder.ViewModel.SelectedItem.Description);

            // set sort order
            viewModel.listCapturedItems.SetSortOrder(sortOrderItem);
        }


        private void buttonSortOrder_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Release the capture taken on press so later mouse input reaches other controls.
            buttonSortOrder.ReleaseMouseCapture();
            popupSortOrder.Close();

            // unhighlight button
            popupSortOrder.Closed += (a, b) =>
            {
                buttonSortOrder.IsChecked = false;
            };
        }
    }
}
