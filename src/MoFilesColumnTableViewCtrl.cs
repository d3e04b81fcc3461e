/*
 * Column table list view whose visible columns depend on the current tab and on whether hiding
 * duplicates is allowed. init subscribes to the view model's UI state and filters. A change of
 * MoTab reloads column positions and sort settings under that tab's config id, and a change of
 * IsHideDuplicatesAllowed recomputes the duplicate column's visibility. canShowColumn overrides
 * the per-column visibility rule, and the control also exposes an in-place edit feature that is
 * created on first use.
 */
using InplaceEditManager;
using ManagedInterfaces;
using MOP;
using BelsaTra.RSControls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    class MoFilesColumnTableViewCtrl : MoListViewCtrl, InplaceEditManager.ListBoxWithEditableItems
    {
        /// <summary>
        /// Config ids that key stored column settings per tab; the constructor passes the music id
        /// to the base.
        /// </summary>
        protected static string CfgIdTabMusic = "TabMusic";
        protected static string CfgIdTabMoviesAndEntertainment = "TabMoviesAndEntertainment";
        protected static string CfgIdTabFiles = "TabFiles";

        protected InplaceEditManager.ListBoxEditItemFeature listBoxEditItemFeature = null;

        public MoFilesColumnTableViewCtrl() : base(CfgIdTabMusic)
        {
        }

        /// <summary>
        /// The casts assume UIState and Filters derive from BindableObject, otherwise init throws
        /// after the base init has already run.
        /// </summary>
        public override void init(MoView viewType, IMoTabBusinessLogic businessLogic, UVListViewModel viewModel)
        {
            base.init(viewType, businessLogic, viewModel);

            ((BindableObject)businessLogic.getViewModel().UIState).PropertyChanged += UIState_PropertyChanged;
            ((BindableObject)businessLogic.getViewModel().Filters).PropertyChanged += Filters_PropertyChanged;
        }

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            base.OnLoaded(sender, e);
            refreshColumnsPosInfo();
        }

        /// <summary>
        /// Maps the current tab to its config id, with any other tab falling back to the music id;
        /// it needs businessLogic to be set.
        /// </summary>
        protected string getCfgId()
        {
            switch (businessLogic.getViewModel().UIState.MoTab)
            {
                case MoTab.Tab_Music:
                    return CfgIdTabMusic;
                case MoTab.Tab_MoviesAndEntertainment:
                    return CfgIdTabMoviesAndEntertainment;
                case MoTab.Tab_Files:
                    return CfgIdTabFiles;
                default:
                    return CfgIdTabMusic;
            }
        }

        private void UIState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Column positions are refreshed before sort info, both under the new tab's config id.
            if (e.PropertyName == "MoTab")
            {
                refreshColumnsPosInfo(getCfgId());
                refreshSortInfo(getCfgId());
            }
        }

        private void Filters_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsHideDuplicatesAllowed")
            {
                updateDuplicatesColumnVisiblity();
            }
        }

        /// <summary>
        /// Before init, with no business logic, the duplicate column counts as showable.
        /// </summary>
        protected bool canShowDuplicatesColumn()
        {
            if (businessLogic == null)
                return true;

            return businessLogic.getViewModel().Filters.IsHideDuplicatesAllowed;
        }

        protected void updateDuplicatesColumnVisiblity()
        {
            if (businessLogic == null)
                return;

			updateColumnVisibility(MoColumn.DuplicateFile);
        }

        /// <summary>
        /// Before init no tab matches, so every column limited to certain tabs stays hidden until
        /// the business logic is set.
        /// </summary>
        protected bool isCrtMoTab(MoTab tab)
        {
            if (businessLogic == null)
                return false;

            MoTab crtTab = businessLogic.getViewModel().UIState.MoTab;
            return tab == crtTab;
        }
        protected bool isCrtMoTab(MoTab tab1, MoTab tab2)
        {
            return isCrtMoTab(tab1) || isCrtMoTab(tab2);
        }
        
        /// <summary>
        /// Example: on the Music tab Season and Episode are hidden while Plays and AddedOn are
        /// shown; on the Files tab all four are shown. Audible, Format2 and Location2 are always
        /// hidden, and unlisted columns are shown.
        /// </summary>
        protected override bool canShowColumn(MoColumn columnType)
        {
            switch (columnType)
            {
                case MoColumn.DuplicateFile:
                    return canShowDuplicatesColumn();

                case MoColumn.AlbumNo:
                    return isCrtMoTab(MoTab.Tab_Files);

                case MoColumn.Season:
                case MoColumn.Episode:
                    return isCrtMoTab(MoTab.Tab_MoviesAndEntertainment, MoTab.Tab_Files);

                case MoColumn.Plays:
                case MoColumn.LastPlayed:
                case MoColumn.AddedOn:
                    return isCrtMoTab(MoTab.Tab_Music, MoTab.Tab_Files);

                case MoColumn.TrackNo:
                case MoColumn.Genre:
                case MoColumn.Rating:
                case MoColumn.Language:
                case MoColumn.FileName:
                case MoColumn.FolderName:
                case MoColumn.DiskNo:
                case MoColumn.EpisodesCnt:
                case MoColumn.SeasonsCnt:
				case MoColumn.Bitrate:
				case MoColumn.UserLocation2:
				case MoColumn.UserLocation3:
				case MoColumn.UserLocation4:
				case MoColumn.UserLocation5:
                    return true;

                case MoColumn.ListenedTime:
                case MoColumn.LongPlayed:
                case MoColumn.TimeToHeavyPlay:
                case MoColumn.TimeToLongPlay:
                case MoColumn.TimeToPlay:
                case MoColumn.DevicesListenedTime:
                case MoColumn.DevicesListenedCount:
                case MoColumn.DevicesAddedOn:
                case MoColumn.DevicesPlayed:
                    return isCrtMoTab(MoTab.Tab_MoviesAndEntertainment, MoTab.Tab_Files);

                // do not show
                case MoColumn.Audible:
                case MoColumn.Format2:
                case MoColumn.Location2:
                    return false;

                default:
                    return true;
            }
        }

        /// <summary>
        /// The control itself is the list box whose items are edited in place.
        /// </summary>
        ListBox InplaceEditManager.ListBoxWithEditableItems.getListBox()
        {
            return this;
        }

        InplaceEditManager.ListBoxEditItemFeature InplaceEditManager.ListBoxWithEditableItems.getListBoxEditItemFeature()
        {
            return ListBoxEditItemFeature;
        }

        /// <summary>
        /// Created on first access with this control and then reused, so this getter never returns
        /// null.
        /// </summary>
        public InplaceEditManager.ListBoxEditItemFeature ListBoxEditItemFeature
        {
            get
            {
                if (listBoxEditItemFeature == null)
                {
                    listBoxEditItemFeature = new ListBoxEditItemFeature(this, true);
                }
                return listBoxEditItemFeature;
            }
        }
    }
}
