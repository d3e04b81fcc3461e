/*
 * Builds the grouped view data for user-added (custom) sites. SetSiteHints stores the groups it is
 * given and wraps them all in one untitled group. That group becomes the source of a
 * CollectionViewSource grouped by the GroupType property. Lookups by source key search the stored
 * list directly.
 */
using Capture;
using ManagedInterfaces;
using CytaRo.TabCapture.Common;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace CytaRo.TabCapture.Shared.ViewModel
{
    /// <summary>
    /// Corresponds to CustomSitesHintGroups Capture Dialog
    /// </summary>
    public class CustomSiteHintsGroups : BindableObject
    {
        #region datamembers

        const string PropertyGroupDescription = "GroupType";

        public CollectionViewSource SiteHintsCollection { get; } = new CollectionViewSource();

        private List<CaptureSessionInfoGroup> extractedSiteHints { get; set; } = new List<CaptureSessionInfoGroup>();


        private List<SiteSessionGroupStructure> siteHintsGroups = new List<SiteSessionGroupStructure>();
        #endregion

        #region c'tor

        public CustomSiteHintsGroups()
        {

        }

        public void SetSiteHints(List<CaptureSessionInfoGroup> siteHints)
        {
            // A null or empty list is ignored, so the previous hints and view source stay in
            // place.
            if (siteHints != null && siteHints.Count > 0)
            {
                extractedSiteHints = siteHints;
                CreateGroups(extractedSiteHints);
            }
        }

        private void CreateGroups(List<CaptureSessionInfoGroup> extractedSiteHints)
        {
            // All custom sites go into a single group with an empty type and an empty title, so
            // grouping by GroupType yields one group.
            SiteSessionGroupStructure siteHintGroup = CreateSiteHintGroup(string.Empty, string.Empty);
            FillGroupSiteHintGroup(extractedSiteHints, siteHintGroup);

            siteHintsGroups = new List<SiteSessionGroupStructure> { siteHintGroup };
            
            // The whole source list is replaced rather than edited, and the group descriptions are
            // reset after it.
            SiteHintsCollection.Source = siteHintsGroups;
            // Each call replaces the previous group and group description.
            SiteHintsCollection.GroupDescriptions.Clear();
            SiteHintsCollection.GroupDescriptions.Add(new PropertyGroupDescription(PropertyGroupDescription));
        }

        private SiteSessionGroupStructure CreateSiteHintGroup(string groupType, string groupTitle)
        {
            SiteSessionGroupStructure sg = new SiteSessionGroupStructure
            {
                GroupType = groupType,
                Title = groupTitle
            };
            return sg;
        }

        private void FillGroupSiteHintGroup(List<CaptureSessionInfoGroup> extractedSiteHints, SiteSessionGroupStructure siteHintGroup)
        {
            foreach (CaptureSessionInfoGroup siteHint in extractedSiteHints)
            {
                    siteHintGroup.SiteHints.Add(siteHint);
            }
        }

        public CaptureSessionInfo GetCaptureSessionInfoBySourceKey(string siteHintSourceKey)
        {
            // This returns the main hint of the first group whose source key matches, or null if
            // none matches. The static string.Equals also handles a null key.
            CaptureSessionInfoGroup captureGroup = extractedSiteHints.FirstOrDefault(s => string.Equals(siteHintSourceKey, s.MainSiteHint.SiteSourceKey));
            return captureGroup?.MainSiteHint;
        }
        #endregion
    }
}
