/*
 * Shows a row of view-mode buttons and keeps them in step with a business-logic object. The
 * constructor registers each button with its tab kind and display type in a fixed order. init then
 * takes the business logic, lays the buttons out and subscribes to UI-state changes, and every
 * later MoTab change redoes that layout so that only buttons the UI state accepts are shown. A
 * click looks up the button's record and passes either its display type or Twitter mode to the
 * business logic.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using BelsaTra.RSControls;
using ManagedInterfaces;
namespace CytaRo
{
    public partial class MoFileViewsTabControl: UserControl
    {
        /// <summary>
        /// Links one button to the tab it stands for and to the display type sent when that button
        /// is clicked.
        /// </summary>
        protected class TabInfo
        {
            public MoFileViewsTab tab;
            public MOP.ViewDisplayType displayType;
            public WPFButton button;

            public TabInfo(MoFileViewsTab tab, MOP.ViewDisplayType displayType, WPFButton button)
            {
                this.tab = tab;
                this.displayType = displayType;
                this.button = button;
            }
        }
        protected static GridLength NULL_WIDTH = new GridLength(0);
        protected List<GridLength> defaultColumnsLengthList = new List<GridLength>();
        protected List<TabInfo> tabInfoList = new List<TabInfo>();
        private MOP.IMoTabBusinessLogic businessLogic = null;
        public MoFileViewsTabControl()
        {
            InitializeComponent();
            // Registration order here is also the left-to-right order that updateTabs uses when it
            // packs the visible buttons into grid columns.
            addTab(MoFileViewsTab.Thumbnails, MOP.ViewDisplayType.ThumbnailsViewDisplay, buttonShowThumbnails );
            addTab(MoFileViewsTab.SimpleList, MOP.ViewDisplayType.SimpleTableViewDisplay, buttonShowSimpleList );
            addTab(MoFileViewsTab.RichList, MOP.ViewDisplayType.RichTableViewDisplay, buttonShowRichList );
            addTab(MoFileViewsTab.ColumnTable, MOP.ViewDisplayType.ColumnTableViewDisplay, buttonShowColumnTable );
            // The Twitter entry carries SimpleTableViewDisplay, but neither tab_Click nor
            // updateTabs reads displayType for this tab.
            addTab(MoFileViewsTab.Twitter, MOP.ViewDisplayType.SimpleTableViewDisplay, buttonShowTwitter );
            Loaded += new RoutedEventHandler(MoFileViewsTabControl_Loaded);
        }

        private void MoFileViewsTabControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Must run before any button click or MoTab change is handled, since both of those paths
        /// read businessLogic; the layout is computed once here before the change handler is
        /// attached.
        /// </summary>
        public void init(MOP.IMoTabBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
            updateTabs();
            businessLogic.getViewModel().UIState.PropertyChanged += new PropertyChangedEventHandler(UIState_PropertyChanged);
        }

        private void UIState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the MoTab property causes a new layout; any other UIState change is ignored.
            if (e.PropertyName == "MoTab")
            {
                updateTabs();
            }
        }

        protected void addTab(MoFileViewsTab tab, MOP.ViewDisplayType displayType, WPFButton button)
        {
            tabInfoList.Add(new TabInfo(tab, displayType, button));
            button.Click += new RoutedEventHandler(tab_Click);
        }

        /// <summary>
        /// Linear search by reference; returns null for a button that was never passed to addTab.
        /// </summary>
        protected TabInfo getTabInfo(WPFButton button)
        {
            foreach (TabInfo ti in tabInfoList)
            {
                if (ti.button == button)
                    return ti;
            }
            return null;
        }

        private void tab_Click(object sender, RoutedEventArgs e)
        {
            TabInfo ti = getTabInfo( sender as WPFButton);
            MoFileViewsTab tab = ti.tab;
            switch (tab)
            {
                case MoFileViewsTab.Thumbnails:
                case MoFileViewsTab.SimpleList:
                case MoFileViewsTab.RichList:
                case MoFileViewsTab.ColumnTable:
                    // The four file-view tabs send their stored display type, while the Twitter
                    // tab turns Twitter mode on instead.
                    businessLogic.setFileViewsType(ti.displayType);
                    break;

                case MoFileViewsTab.Twitter:
                    businessLogic.setTwitterMode(true);
                    break;
            }
        }
        protected void updateTabs()
        {
            // The cast uses as, so a UIState of another type yields null here.
            MOP.MoUIStateViewModel uistate = businessLogic.getViewModel().UIState as MOP.MoUIStateViewModel;
            int col = 0;
            foreach (TabInfo ti in tabInfoList)
            {
                bool valid = false;
                switch (ti.tab)
                {
                    case MoFileViewsTab.Thumbnails:
                    case MoFileViewsTab.SimpleList:
                    case MoFileViewsTab.RichList:
                    case MoFileViewsTab.ColumnTable:
                        valid = uistate.isValidFileViewsMode(ti.displayType);
                        break;

                    case MoFileViewsTab.Twitter:
                        valid = uistate.isValidFileViewsTwitterMode();
                        break;

                    default:
                        valid = false;
                        break;
                }
                if (valid)
                {
                    // Visible buttons are packed from column 0 in steps of two, leaving each odd
                    // column between them; for example, if Thumbnails is invalid and the others
                    // are valid, SimpleList lands in column 0, RichList in 2 and ColumnTable in 4.
                    ti.button.SetValue(Grid.ColumnProperty, col);
                    ti.button.Visibility = System.Windows.Visibility.Visible;
                    col += 2;
                }
                else
                {
                    // Collapsed rather than hidden, so the button takes no space; its Grid column
                    // keeps whatever value it had before.
                    ti.button.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
    }  // class

}// namespace
