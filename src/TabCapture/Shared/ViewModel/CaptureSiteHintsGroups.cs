/*
 * Builds a grouped view of site hints for one source type and switches which groups are active.
 * SetSiteHints creates one group per distinct section, a general group holding every hint, an
 * alphabetical group for the VIDEO source, and an empty search group. It exposes them through a
 * CollectionViewSource grouped by GroupType. ActivateGroupsView, the inject methods and the search
 * change group activity, the IsLastSelected and IsCurrentlyOpened flags, and the contents of the
 * first group or the search group. SetSiteHints needs non-empty input before search works, because
 * searchGroup is only assigned there.
 */
using TormeraCapture.Shared.SiteHint;
using CytaRo.TabCapture.Common;
using CytaRo.TabCapture.Shared.Common;
using Capture;
using ManagedConfig;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace CytaRo.TabCapture.Shared.ViewModel
{
    public class CaptureSiteHintsGroups : BindableObject
    {
        /// <summary>
        /// Name of the SiteSessionGroupStructure property that the collection view groups by.
        /// </summary>
        private const string PropertyGroupDescription = "GroupType";
        private const string AlphabeticalGroupType = "alphabetical";
        private const string GeneralGroupType = "general";
        private const string SearchGroupType = "search";
        private const string LiveGroupType = "live";
        private const string AdultGroupType = "adult";

        /// <summary>
        /// Decides whether the alphabetical group is built and whether the adult and general rules
        /// apply in ActivateGroupsView.
        /// </summary>
        private SiteHintSourceGroup sourceType;

        private List<CaptureSessionInfoGroup> extractedSiteHints { get; set; } = new List<CaptureSessionInfoGroup>();
        private IDomainRecognizer domainRecognizer;

        private List<SiteSessionGroupStructure> siteHintsGroups = new List<SiteSessionGroupStructure>();
        private SiteSessionGroupStructure searchGroup;

        private SiteHintGroupsView groupsView = SiteHintGroupsView.ALL;
        public SiteHintGroupsView GroupsView
        {
            get { return groupsView; }
            protected set { SetAndNotify(ref groupsView, value); }
        }

        private bool hasNoSearchResults = false;
        public bool HasNoSearchResults
        {
            get { return hasNoSearchResults; }
            protected set { SetAndNotify(ref hasNoSearchResults, value); }
        }

        public CollectionViewSource SiteHintsCollection { get; } = new CollectionViewSource();

        public CaptureSiteHintsGroups(SiteHintSourceGroup sourceType)
        {
            this.sourceType = sourceType;
        }

        /// <summary>
        /// Null or empty input is ignored. Each non-empty call replaces the existing groups and
        /// group description.
        /// </summary>
        public void SetSiteHints(List<CaptureSessionInfoGroup> siteHints)
        {
            if (siteHints != null && siteHints.Count > 0)
            {
                extractedSiteHints = siteHints;
                CreateGroups(extractedSiteHints);
            }
        }

        private void CreateGroups(List<CaptureSessionInfoGroup> extractedSiteHints)
        {
            // Section groups are added first, so siteHintsGroups[0] is the first section group, or
            // the general group when no hint has a section.
            siteHintsGroups = new List<SiteSessionGroupStructure>();
            foreach (var item in GetUniqueSiteHintSections(extractedSiteHints))
            {
                SiteSessionGroupStructure siteHintGroup = CreateSiteHintGroup(item.Id, item.Title);
                FillGroupSiteHintGroup(extractedSiteHints, siteHintGroup);
                siteHintsGroups.Add(siteHintGroup);
            }

            SiteSessionGroupStructure gs = CreateSiteHintGroup(GeneralGroupType, string.Empty);
            FillGroupSiteHintGroup(extractedSiteHints, gs, true);
            siteHintsGroups.Add(gs);

            if (sourceType == SiteHintSourceGroup.VIDEO)
            {
                // Holds every hint, ordered by MainSiteHint.SiteName.
                SiteSessionGroupStructure gs1 = CreateSiteHintGroup(AlphabeticalGroupType, GUIUtils.GetStringResource("Capture_SourceView_GroupName_Alphabetical"));
                FillGroupSiteHintGroup(extractedSiteHints.OrderBy(i => i.MainSiteHint.SiteName).ToList(), gs1, true);
                siteHintsGroups.Add(gs1);
            }

            searchGroup = CreateSiteHintGroup(SearchGroupType, string.Empty);
            siteHintsGroups.Add(searchGroup);

            SiteHintsCollection.Source = siteHintsGroups;
            // Clearing before adding keeps a single group description when SetSiteHints runs
            // again.
            SiteHintsCollection.GroupDescriptions.Clear();
            SiteHintsCollection.GroupDescriptions.Add(new PropertyGroupDescription(PropertyGroupDescription));
            ActivateGroupsView(SiteHintGroupsView.ALL);
        }

        /// <summary>
        /// Keeps one section per Id, the first one seen, in order of first appearance; e.g.
        /// sections with Ids a, a, b give two sections.
        /// </summary>
        private List<SiteHintSection> GetUniqueSiteHintSections(List<CaptureSessionInfoGroup> extractedSiteHints)
        {
            return extractedSiteHints.Where(i => i.MainSiteHint != null && i.MainSiteHint.Section != null)
                .Select(i => i.MainSiteHint.Section)
                .ToList()
                .GroupBy(g => g.Id)
                .Select(i => i.First())
                .ToList();
        }

        private SiteSessionGroupStructure CreateSiteHintGroup(string groupType, string groupTitle)
        {
            return new SiteSessionGroupStructure()
            {
                GroupType = groupType,
                Title = groupTitle
            };
        }

        /// <summary>
        /// With ignoreGroupType every hint is added; otherwise only hints whose section Id equals
        /// the group's GroupType, which for section groups is that section's Id.
        /// </summary>
        private void FillGroupSiteHintGroup(List<CaptureSessionInfoGroup> extractedSiteHints, SiteSessionGroupStructure siteHintGroup, bool ignoreGroupType = false)
        {
            foreach (var item in ignoreGroupType ? extractedSiteHints : extractedSiteHints.Where(i => i.MainSiteHint.Section != null && i.MainSiteHint.Section.Id.Equals(siteHintGroup.GroupType)).ToList())
            {
                siteHintGroup.SiteHints.Add(item);
            }
        }

        public void ActivateGroupsView(SiteHintGroupsView groupsViewMode)
        {
            GroupsView = groupsViewMode;
            // Search mode activates only the search group and empties it.
            if (GroupsView == SiteHintGroupsView.SEARCH)
            {
                siteHintsGroups.ForEach(g => g.IsGroupActive = string.Equals(g.GroupType, SearchGroupType));
                searchGroup.SiteHints.Clear();
            }
            else
            {
                // The search group is hidden in every other mode.
                List<string> exceptGroups = new List<string>() { SearchGroupType };
                if (sourceType == SiteHintSourceGroup.VIDEO)
                {
                    if (!CommonConfig.Instance.ShowAdultContent)
                    {
                        exceptGroups.Add(AdultGroupType);
                    }

                    // In ALL mode for VIDEO, every group is shown except general, search and
                    // possibly adult, and every hint in each group is made visible.
                    if (GroupsView == SiteHintGroupsView.ALL)
                    {
                        exceptGroups.Add(GeneralGroupType);
                        siteHintsGroups.ForEach(g => g.MakeAllSiteHintsVisible());
                    }
                    else
                    {
                        // In other modes every group type except general is excluded; e.g. types
                        // music, general, alphabetical and search leave only general active.
                        exceptGroups.AddRange(siteHintsGroups.Select(g => g.GroupType));
                        // Duplicates are removed first, so Remove deletes the only "general"
                        // entry.
                        exceptGroups = exceptGroups.Distinct().ToList();
                        exceptGroups.Remove(GeneralGroupType);
                        SiteSessionGroupStructure siteHintGroup = siteHintsGroups.FirstOrDefault(g => string.Equals(g.GroupType, GeneralGroupType));
                        if (siteHintGroup != null)
                        {
                            siteHintGroup.MakeAllBatchSiteHintsVisible();
                        }
                    }
                }
                // For sources other than VIDEO only the search group is excluded, so section and
                // general groups stay active.
                siteHintsGroups.ForEach(g => g.IsGroupActive = !exceptGroups.Contains(g.GroupType));
            }
        }

        /// <summary>
        /// Reapplies the current mode so that a change to ShowAdultContent is picked up.
        /// </summary>
        public void ActivateSelectedAdultContentViewMode()
        {
            ActivateGroupsView(GroupsView);
        }

        public void InjectLastSelected(CaptureSessionInfo captureSessionInfo)
        {
            if (captureSessionInfo != null && !captureSessionInfo.IsMethod && !string.IsNullOrEmpty(captureSessionInfo.SiteSourceKey) && siteHintsGroups.Count > 0)
            {
                // Finds in the first group the entry added by an earlier call: last selected, not
                // opened, and not belonging to that group's own section.
                CaptureSessionInfoGroup siteHintBeforeDeletion = siteHintsGroups[0].SiteHints.FirstOrDefault(i => i.IsLastSelected && !i.IsCurrentlyOpened && (i.MainSiteHint.Section == null || (i.MainSiteHint.Section != null && !i.MainSiteHint.Section.Id.Equals(siteHintsGroups[0].GroupType))));
                if (siteHintBeforeDeletion != null)
                {
                    siteHintsGroups[0].SiteHints.Remove(siteHintBeforeDeletion);
                }

                // Flags are cleared on every hint before the new one is marked, so this method
                // leaves at most one hint last selected.
                ClearLastSelected();
                CaptureSessionInfoGroup siteHintInTotalSite = GetSiteHintBySourceKey(extractedSiteHints, captureSessionInfo.SiteSourceKey);
                if (siteHintInTotalSite != null)
                {
                    siteHintInTotalSite.IsLastSelected = true;
                    // Only hints that have no section and are not opened are added to the first
                    // group; the others are only flagged.
                    if (!siteHintInTotalSite.IsCurrentlyOpened && siteHintInTotalSite.MainSiteHint.Section == null)
                    {
                        siteHintsGroups[0].SiteHints.Add(siteHintInTotalSite);
                    }
                }
            }
        }

        public void InjectCurrentlyOpened(List<string> openedSourceKeys)
        {
            // Removes the entries added to the first group, except the last-selected one; ToList
            // takes a snapshot so that removing while enumerating does not fail.
            foreach (var item in siteHintsGroups[0].SiteHints.Where(i => i.IsLastSelected == false && (i.MainSiteHint.Section == null || (i.MainSiteHint.Section != null && !i.MainSiteHint.Section.Id.Equals(siteHintsGroups[0].GroupType)))).ToList())
            {
                item.IsCurrentlyOpened = false;
                siteHintsGroups[0].SiteHints.Remove(item);
            }

            ClearCurrentlyOpened();
            // Matches are collected first and appended afterwards, in the order of
            // openedSourceKeys. Keys with no match are ignored, and hints that have a section or
            // are last selected are only flagged.
            List<CaptureSessionInfoGroup> siteHintsToAdd = new List<CaptureSessionInfoGroup>();
            openedSourceKeys.ForEach(openedSourceKey =>
            {
                CaptureSessionInfoGroup siteHintInTotalSite = GetSiteHintBySourceKey(extractedSiteHints, openedSourceKey);
                if (siteHintInTotalSite != null)
                {
                    siteHintInTotalSite.IsCurrentlyOpened = true;
                    if (!siteHintInTotalSite.IsLastSelected && siteHintInTotalSite.MainSiteHint.Section == null)
                    {
                        siteHintsToAdd.Add(siteHintInTotalSite);
                    }
                }
            });
            foreach (var item in siteHintsToAdd)
            {
                siteHintsGroups[0].SiteHints.Add(item);
            }
        }

        private void ClearLastSelected()
        {
            extractedSiteHints.ForEach(i => { i.IsLastSelected = false; });
        }

        private void ClearCurrentlyOpened()
        {
            extractedSiteHints.ForEach(i => { i.IsCurrentlyOpened = false; });
        }

        /// <summary>
        /// Returns the first hint whose SiteSourceKey equals the key exactly, or null when none
        /// does.
        /// </summary>
        private CaptureSessionInfoGroup GetSiteHintBySourceKey(List<CaptureSessionInfoGroup> siteHintGroups, string siteSourceKey)
        {
            return siteHintGroups.FirstOrDefault(i => i.MainSiteHint.SiteSourceKey.Equals(siteSourceKey));
        }

        public void SearchInSiteHints(string query, string sourceKey)
        {
            // A non-empty sourceKey is lowercased and matched by exact key, so only a lowercase
            // stored key can match. Otherwise the query is matched against group names, and
            // HasNoSearchResults reports an empty search group.
            ActivateGroupsView(SiteHintGroupsView.SEARCH);
            searchGroup.SiteHints.Clear();
            if (!string.IsNullOrEmpty(sourceKey))
            {
                ConstructeSearchGroupByKey(sourceKey.ToLower(), query);
            }
            else
            {
                ConstructeSearchGroupByQueryName(query.ToLower());
            }
            HasNoSearchResults = searchGroup.SiteHints.Count <= 0;
        }

        /// <summary>
        /// sourceUrl receives the query and is written into every hint of the matched group,
        /// changing those shared hint objects.
        /// </summary>
        private void ConstructeSearchGroupByKey(string sourceKey, string sourceUrl)
        {
            CaptureSessionInfoGroup siteHintInfoGroup = GetSiteHintBySourceKey(extractedSiteHints, sourceKey);
            if (siteHintInfoGroup != null)
            {
                siteHintInfoGroup.AllSitesHints.ForEach(i =>
                {
                    i.SiteUrl = sourceUrl;
                });
                searchGroup.SiteHints.Add(siteHintInfoGroup);
            }
        }

        /// <summary>
        /// Case-insensitive substring match on GroupName: an empty query matches every hint with a
        /// non-empty name, and hints without a name never match.
        /// </summary>
        private void ConstructeSearchGroupByQueryName(string searchQuery)
        {
            extractedSiteHints.ForEach(i =>
            {
                if (!string.IsNullOrEmpty(i.GroupName) && i.GroupName.ToLower().Contains(searchQuery))
                {
                    searchGroup.SiteHints.Add(i);
                }
            });
        }
    }
}
