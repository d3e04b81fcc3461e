/*
 * Code-behind for the options view, which creates its own OptionsVm as the DataContext. It keeps a
 * separate vertical scroll position for each page. Scrolling stores the offset on the selected
 * page. Picking a page in the left navigation scrolls back to that page's stored offset.
 */
using System.Windows.Controls;
using TormeraComponents;
using BelsaTra.RSControls;

namespace CytaRo.Options
{
    public partial class OptionsView
    {
        public OptionsView()
        {
            InitializeComponent();
            DataContext = new OptionsVm();
        }

        /// <summary>
        /// Returns null if the DataContext has been replaced by anything other than an OptionsVm.
        /// </summary>
        public OptionsVm Vm => DataContext as OptionsVm;

        public OptionsPageTypes SelectedPage
        {
            get => Vm.SelectedPage.PageType;
            set => Vm.SelectPage(value);
        }

        private void leftNavi_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Deselection events carry no added items and are ignored, so the scroll position is
            // left unchanged.
            if (e.AddedItems.Count > 0)
            {
                if (e.AddedItems[0] is OptionsPage page)
                {
                    pageScrollViewer.ScrollToVerticalOffset(page.VerticalScrollOffset);
                }
            }
        }

        private void pageScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (sender is ScrollViewer scrollViewer)
            {
                Vm.SelectedPage.VerticalScrollOffset = scrollViewer.VerticalOffset;
            }
            
        }
    }
}
