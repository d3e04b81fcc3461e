/*
 * Builds the fixed set of site-session groups for a capture source list and exposes them through a
 * CollectionViewSource grouped by each group's GroupType. The constructor creates all five groups
 * but adds to SiteHintsGroups only those that fit the given model type, and that list becomes the
 * view source's Source. Each group carries a title, an active flag and an observable collection of
 * session entries. DeactivateGroups clears the active flag on all five groups, whether or not they
 * are listed.
 */
using ManagedInterfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using Capture;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Common
{
    public class SessionGroupsCollectionModel : BindableObject
    {
        /// <summary>
        /// This is the list the view source is bound to. It holds the same group objects as the
        /// fields below, so a change to a group shows through both.
        /// </summary>
        private List<SiteSessionGroupStructure> siteHintsGroups;
        private SiteSessionGroupStructure latestAndTopGroup;
        private SiteSessionGroupStructure popularGroup;
        private SiteSessionGroupStructure alphabeticalGroup;
        private SiteSessionGroupStructure otherToolsGroup;
        private SiteSessionGroupStructure searchGroup;

        private List<CaptureSessionInfoGroup> extractedSiteHints = new List<CaptureSessionInfoGroup>();
        public List<CaptureSessionInfoGroup> ExtractedSiteHints { get; set; } = new List<CaptureSessionInfoGroup>();

        private CollectionViewSource siteHintsItemsCollectionViewSource = new CollectionViewSource();

        private List<CaptureSessionInfoGroup> openedSiteHints = new List<CaptureSessionInfoGroup>();
        public List<CaptureSessionInfoGroup> OpenedSiteHints { get; set; } = new List<CaptureSessionInfoGroup>();

        public SessionGroupsCollectionModel(GroupsCollectionModelType groupsCollectionModelType)
        {
            SiteHintsGroups = new List<SiteSessionGroupStructure>();

            // Top, Other tools and Search get empty titles. Only Popular and Alphabetical load a
            // localized title, and each passes its English word as the second argument.
            LatestAndTopGroup = new SiteSessionGroupStructure { GroupType = "Top", Title = string.Empty };
            PopularGroup = new SiteSessionGroupStructure { GroupType = "Popular", Title = GUIUtils.GetStringResource("CaptureVideo_Tab_ChooseSource_GroupName_Popular", "Popular") };
            AlphabeticalGroup = new SiteSessionGroupStructure { GroupType = "Alphabetical", Title = GUIUtils.GetStringResource("CaptureVideo_Tab_ChooseSource_GroupName_Alphabetical", "Alphabetical") };
            OtherToolsGroup = new SiteSessionGroupStructure { GroupType = "Other tools", Title = string.Empty };
            SearchGroup = new SiteSessionGroupStructure { GroupType = "Search", Title = string.Empty };

            // The order of the Add calls sets the group order. AUDIO gives Top, Other tools,
            // Search; any other type gives Top, Popular, Alphabetical, Search.
            if (groupsCollectionModelType == GroupsCollectionModelType.AUDIO)
            {
                SiteHintsGroups.Add(latestAndTopGroup);
                SiteHintsGroups.Add(otherToolsGroup);
                SiteHintsGroups.Add(searchGroup);
            }
            else
            {
                SiteHintsGroups.Add(latestAndTopGroup);
                SiteHintsGroups.Add(popularGroup);
                SiteHintsGroups.Add(alphabeticalGroup);
                SiteHintsGroups.Add(searchGroup);
            }

            // Source takes the list instance that exists now, so replacing SiteHintsGroups later
            // through its setter does not change what the view source shows.
            SiteHintsItemsCollectionViewSource.Source = siteHintsGroups;
            // Grouping by the GroupType string puts each group structure in its own view group,
            // since the five GroupType values all differ.
            SiteHintsItemsCollectionViewSource.GroupDescriptions.Add(new PropertyGroupDescription("GroupType"));
        }

        public CollectionViewSource SiteHintsItemsCollectionViewSource
        {
            get
            {
                return siteHintsItemsCollectionViewSource;
            }
            set
            {
                SetAndNotify(ref siteHintsItemsCollectionViewSource, value);
            }
        }

        public List<SiteSessionGroupStructure> SiteHintsGroups
        {
            get
            {
                return siteHintsGroups;
            }
            set
            {
                SetAndNotify(ref siteHintsGroups, value);
            }
        }

        public SiteSessionGroupStructure LatestAndTopGroup
        {
            get
            {
                return latestAndTopGroup;
            }
            set
            {
                SetAndNotify(ref latestAndTopGroup, value);
            }
        }

        public SiteSessionGroupStructure PopularGroup
        {
            get
            {
                return popularGroup;
            }
            set
            {
                SetAndNotify(ref popularGroup, value);
            }
        }

        public SiteSessionGroupStructure AlphabeticalGroup
        {
            get
            {
                return alphabeticalGroup;
            }
            set
            {
                SetAndNotify(ref alphabeticalGroup, value);
            }
        }

        public SiteSessionGroupStructure OtherToolsGroup
        {
            get
            {
                return otherToolsGroup;
            }
            set
            {
                SetAndNotify(ref otherToolsGroup, value);
            }
        }

        public SiteSessionGroupStructure SearchGroup
        {
            get
            {
                return searchGroup;
            }
            set
            {
                SetAndNotify(ref searchGroup, value);
            }
        }

        /// <summary>
        /// Resets every group, including ones not added for the current model type, so that none
        /// stays marked active.
        /// </summary>
        public void DeactivateGroups()
        {
            LatestAndTopGroup.IsGroupActive = false;
            PopularGroup.IsGroupActive = false;
            AlphabeticalGroup.IsGroupActive = false;
            OtherToolsGroup.IsGroupActive = false;
            SearchGroup.IsGroupActive = false;
        }
    }

    /// <summary>
    /// One entry in the group list: GroupType is the grouping key, Title is the heading,
    /// IsGroupActive is the flag that DeactivateGroups clears, and SiteHints holds the group's
    /// session entries.
    /// </summary>
    public class SiteSessionGroupStructure : BindableObject
    {
        private bool isGroupActive = false;
        public bool IsGroupActive
        {
            get
            {
                return isGroupActive;
            }
            set
            {
                SetAndNotify(ref isGroupActive, value);
            }
        }

        private string title = string.Empty;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                SetAndNotify(ref title, value);
            }
        }

        /// <summary>
        /// This value is the PropertyGroupDescription key, so two structures with the same
        /// GroupType would land in one view group.
        /// </summary>
        private string groupType = string.Empty;

        public string GroupType
        {
            get
            {
                return groupType;
            }
            set
            {
                SetAndNotify(ref groupType, value);
            }
        }

        /// <summary>
        /// Starts empty rather than null. Adding or removing items raises the collection's own
        /// notifications, while assigning a new collection goes through SetAndNotify.
        /// </summary>
        private ObservableCollection<CaptureSessionInfoGroup> siteHints = new ObservableCollection<CaptureSessionInfoGroup>();

        public ObservableCollection<CaptureSessionInfoGroup> SiteHints
        {
            get
            {
                return siteHints;
            }
            set
            {
                SetAndNotify(ref siteHints, value);
            }
        }
    }
}
