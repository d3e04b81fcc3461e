/*
 * Shared base view model that keeps site hints grouped for a capture dialog, along with the
 * session the user last selected. Subclasses load hints from the data model through
 * GetCaptureSites and GetCustomSites and bucket them with FillSiteHintGroup inside
 * ExtractSitesHintsGroups. Selecting a session writes it back to the data model and moves the
 * single "last selected" highlight among the groups. Adult-content hints are filtered out wherever
 * a selection is made while the user setting hides them. Changes to the search query or search
 * object go to the overridable MakeSearch and are then raised as events.
 */
using Capture;
using BelsaTra.Utils;
using ManagedInterfaces;
using RSLogger;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using static CytaRo.TabCapture.Shared.ViewModel.CaptureSitesFactory;

namespace CytaRo.TabCapture.Shared.ViewModel
{
    public abstract class CaptureSitesFactory : BindableObject
    {
        #region protected datamembers

        protected object lockAction = new object();

        /// <summary>
        /// All site groups
        /// </summary>
        public List<CaptureSessionInfoGroup> ExtractedSiteHintsGroups { get; protected set; } = new List<CaptureSessionInfoGroup>();
        /// <summary>
        /// Custom site groups
        /// </summary>
        public List<CaptureSessionInfoGroup> ExtractedCustomSiteHintsGroups { get; protected set; } = new List<CaptureSessionInfoGroup>();

        /// <summary>
        /// all site groups
        /// </summary>
        public CaptureSiteHintsGroups SiteHintsGroups { get; protected set; }
        /// <summary>
        /// custom site groups
        /// </summary>
        public CustomSiteHintsGroups CustomSiteHintsGroups { get; protected set; } = new CustomSiteHintsGroups();
        #endregion

        #region public Properties

        /// <summary>
        /// Currently selected session info
        /// </summary>
        public CaptureSessionInfo LastSessionInfo
        {
            get => lastSessionInfo;
            // Nothing runs when the same reference is assigned again. The value is stored first
            // and then filtered, so a filtered selection leaves null behind.
            set
            {
                if (lastSessionInfo != value)
                {
                    lastSessionInfo = value;

                    // For example, if an adult hint is assigned while ShowAdultContent is off, the
                    // stored value becomes null. Assigning the same hint again therefore runs the
                    // whole setter again, because null differs from the hint.
                    lastSessionInfo = lastSessionInfo != null && lastSessionInfo.AdultContent && !TormeraCapture.CommonUserSettings.Instance.ShowAdultContent
                        ? null
                        : lastSessionInfo;

                    // The data model is updated before the highlight changes, and it receives the
                    // filtered value, which may be null.
                    dataModel.setLastSelectedSession(lastSessionInfo);
                    UpdateLastSelectedSite(lastSessionInfo);
                }
            }
        }

        CaptureSessionInfo lastSessionInfo;
        CaptureSessionInfoGroup lastSite;
        CaptureSessionInfo lastMethod;

        /// <summary>
        /// Current set search query
        /// </summary>
        public string SearchQuery
        {
            get { return searchQuery; }
            set
            {
                // MakeSearch and the event run only when SetAndNotify reports a change. Assigning
                // the current query again neither searches nor notifies.
                if (SetAndNotify(ref searchQuery, value))
                {
                    MakeSearch(searchQuery);
                    OnSearchQueryChanged?.Invoke(searchQuery);
                }
            }
        }
        string searchQuery = string.Empty;
        /// <summary>
        /// Current set search object
        /// </summary>
        public Model.SearchObject FactorySearchObject
        {
            get { return factorySearchObject; }
            set
            {
                // This follows the same change-only rule as SearchQuery, but uses the object
                // overload of MakeSearch and its own event.
                if (SetAndNotify(ref factorySearchObject, value))
                {
                    MakeSearch(factorySearchObject);
                    OnSearchObjectChanged?.Invoke(factorySearchObject);
                }
            }
        }

        Model.SearchObject factorySearchObject;

        public bool IsNoSourcesWereShown
        {
            get => isNoSourcesWereShown;
            protected set
            {
                SetAndNotify(ref isNoSourcesWereShown, value);
            }
        }

        bool isNoSourcesWereShown = true;

        public bool IsAllSourcesWereShown
        {
            get => isAllSourcesWereShown;
            protected set
            {
                SetAndNotify(ref isAllSourcesWereShown, value);
            }
        }

        bool isAllSourcesWereShown = true;

        public bool ContainsAdultContent
        {
            get => containsAdultContent;
            protected set => SetAndNotify(ref containsAdultContent, value);
        }

        bool containsAdultContent;

        public ICommand EnableAdultContentCommand { get; }

        #endregion
        #region internal data members

        protected Capture.CommonAudioVideoDataModel dataModel;

        protected bool isInitialized = false;
        #endregion

        #region c'tor/d-tor

        /// <summary>
        /// The data model is kept for the object's lifetime, and every site lookup, custom site
        /// lookup and last-selection write goes through it.
        /// </summary>
        public CaptureSitesFactory(Capture.CommonAudioVideoDataModel dataModel)
        {
            this.dataModel = dataModel;
            EnableAdultContentCommand = new RelayCommand(EnableAdultContent);
        }
        #endregion

        #region public methods

        /// <summary>
        /// Extracts all preloaded site hints
        /// </summary>
        protected abstract void ExtractSitesHintsGroups();

        /// <summary>
        /// Checks if site hints can be extracted
        /// </summary>
        protected bool CanInitialize()
        {
            // Returns true only when the data model supplies a non-null, non-empty list of capture
            // sites.
            List<SiteSessionInfo> preloadedSites = GetCaptureSites();
            if (preloadedSites == null) return false;
            return preloadedSites.Any();
        }

        /// <summary>
        /// Initilizes CaptureSitesFactory if ShowAdultContent setting was changed
        /// </summary>
        public virtual void Initialize()
        {
            // This scans ExtractedSiteHintsGroups, so it only shows adult content if the subclass
            // has already filled the groups. Every group's MainSiteHint is read.
            ContainsAdultContent = ExtractedSiteHintsGroups.Any((g) => g.MainSiteHint.AdultContent);
        }

        /// <summary>
        /// For internal browser direct link
        /// </summary>
        protected void CallOnDirectLinkDownloadingFoundEvent(Model.SearchObject searchObject)
        {
            OnDirectLinkDownloadingFound?.Invoke(searchObject);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Updates last selected site / last selected method
        /// </summary>
        /// <param name="latestSessionInfo">Currently selected site hint</param>
        protected virtual void UpdateLastSelectedSite(CaptureSessionInfo latestSessionInfo)
        {
            // There are three cases. A null selection leaves the highlight unchanged. A site hint
            // (where IsMethod is false) moves the highlight to its group. A method selection only
            // clears the highlight.
            if (latestSessionInfo == null || !latestSessionInfo.IsMethod)
            {
                if (latestSessionInfo != null)
                {
                    ClearHighlightingFromSitesHints();

                    // Groups are matched by their main hint's SiteName, and only the first match
                    // is marked. For example, selecting a hint with SiteName "X" marks the first
                    // group whose main hint is named "X".
                    for (int i = 0; i < ExtractedSiteHintsGroups.Count; ++i)
                    {
                        if (ExtractedSiteHintsGroups[i].MainSiteHint.SiteName.Equals(latestSessionInfo.SiteName))
                        {
                            ExtractedSiteHintsGroups[i].IsLastSelected = true;
                            break;
                        }
                    }
                }
            }
            else
            {
               ClearHighlightingFromSitesHints();
            }
        }

        /// <summary>
        /// This stops after the first highlighted group it clears. That relies on at most one group
        /// being marked, which UpdateLastSelectedSite keeps because it marks a single group and
        /// then breaks.
        /// </summary>
        private void ClearHighlightingFromSitesHints()
        {
            foreach (CaptureSessionInfoGroup capture in ExtractedSiteHintsGroups)
            {
                if (capture.IsLastSelected)
                {
                    capture.IsLastSelected = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Updates last selected site hint
        /// </summary>
        protected virtual void UpdateLastSelectedSiteHint()
        {
            // This only fills an empty selection, using the source key stored in the data model.
            // It goes through the LastSessionInfo setter, so the adult filter, the data-model
            // write and the highlighting all apply.
            if (LastSessionInfo == null)
                LastSessionInfo = FindSiteHintInGroup(ExtractedSiteHintsGroups, dataModel.LastSelectedSiteHintSourceKey);
        }

        /// <summary>
        /// Get preloaded site hints
        /// </summary>
        protected List<SiteSessionInfo> GetCaptureSites()
        {
            return dataModel.GetCaptureSites();
        }

        /// <summary>
        /// Get preloaded custom site hints
        /// </summary>
        protected List<SiteSessionInfo> GetCustomSites()
        {
            return dataModel.GetCustomSites();
        }

        /// <summary>
        /// Fills site hints group (if there is already group was created - new site hint will be insert into it, otherwise create new group)
        /// </summary>
        /// <param name="siteHintGroups">List of already created site groups</param>
        /// <param name="siteHint">Currently iterated site hint</param>
        protected void FillSiteHintGroup(List<CaptureSessionInfoGroup> siteHintGroups, SiteSessionInfo siteHint)
        {
            // Hints are grouped by GroupName. A hint joins the first group with an equal,
            // non-empty name, and otherwise it starts a new group of its own.
            CaptureSessionInfoGroup siteHintGroup = FindSiteHintGroup(siteHintGroups, siteHint);
            if (siteHintGroup != null)
            {
                //try to add into existing group (groups with one element are also possible)
                siteHintGroup.AddSiteHintIntoGroup(siteHint);
                return;
            }
            //if still not found 
            siteHintGroups.Add(new CaptureSessionInfoGroup(siteHint));
        }

        /// <summary>
        /// Finds site hint in already created groups by source key
        /// </summary>
        /// <param name="siteHintGroups">site hint groups</param>
        /// <param name="sourceKey">source key</param>
        /// <returns>CaptureSessionInfo object</returns>
        protected CaptureSessionInfo FindSiteHintInGroup(List<CaptureSessionInfoGroup> siteHintGroups, string sourceKey)
        {
            // Groups are searched in list order, and the first group that holds the source key
            // decides the result.
            foreach (CaptureSessionInfoGroup siteHintGroup in siteHintGroups)
            {
                CaptureSessionInfo siteHint = siteHintGroup.GetSiteHintFromGroupBySourcekey(sourceKey);
                if (siteHint != null)
                {
                    // If that first hit is hidden adult content, the result is null. Later groups
                    // are not searched.
                    return siteHint.AdultContent && !TormeraCapture.CommonUserSettings.Instance.ShowAdultContent ? null : siteHint;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds if there's already a group created with this group name
        /// </summary>
        protected CaptureSessionInfoGroup FindSiteHintGroup(List<CaptureSessionInfoGroup> siteHintGroups, SiteSessionInfo siteHint)
        {
            // A null hint never finds a group. Groups with a null or empty GroupName are skipped,
            // so hints without a group name each start a separate group.
            if(siteHint != null)
            {
                foreach (CaptureSessionInfoGroup siteHintGroup in siteHintGroups)
                {
                    if (!string.IsNullOrEmpty(siteHintGroup.GroupName))
                    {
                        // The comparison is an ordinal, case-sensitive string match. For example,
                        // "Music" and "music" make two groups.
                        if (siteHintGroup.GroupName.Equals((siteHint).GroupName))
                        {
                            return siteHintGroup;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the site in the Custom group objects (the ones the user added)
        /// </summary>
        public CaptureSessionInfo FindCustomSiteHintByGroupName(string groupName)
        {
            // The groupName argument is matched against each custom group's main hint
            // SiteSourceKey. A null or empty argument returns null without a search.
            if (!string.IsNullOrEmpty(groupName))
            {
                foreach (CaptureSessionInfoGroup capture in ExtractedCustomSiteHintsGroups)
                {
                    if (capture.MainSiteHint.SiteSourceKey.Equals(groupName))
                    {
                        return capture.MainSiteHint;
                    }
                }               
            }
            return null;
        }

        /// <summary>
        /// Inits Show Adult content acceptance state
        /// </summary>
        protected void InitShowAdultContentState()
        {
            ContainsAdultContent = ExtractedSiteHintsGroups.Any((g) => g.MainSiteHint.AdultContent);
        }

        #endregion

        #region public events

        public delegate void SearchQueryChanged(string query);

        public event SearchQueryChanged OnSearchQueryChanged;

        public delegate void SearchObjectChanged(Model.SearchObject searchObject);

        public event SearchObjectChanged OnSearchObjectChanged;

        public delegate void DirectLinkDownloadingFound(Model.SearchObject searchObject);
        public event DirectLinkDownloadingFound OnDirectLinkDownloadingFound;

        #endregion
        #region private methods

        /// <summary>
        /// The user setting is updated before the view is switched. SiteHintsGroups has no default
        /// value in this class, so a subclass must assign it before this command can run.
        /// </summary>
        private void EnableAdultContent()
        {
            TormeraCapture.CommonUserSettings.Instance.EnableAdultContent();

            SiteHintsGroups.ActivateSelectedAdultContentViewMode();
        }

        #endregion

        #region public methods

        public virtual void StopSearching()
        {

        }

        #endregion

        /// <summary>
        /// The base implementations do nothing. Subclasses override them to react to a changed
        /// query or search object.
        /// </summary>
        protected virtual void MakeSearch(string query)
        {

        }

        protected virtual void MakeSearch(Model.SearchObject searchObject)
        {

        }
    }
}
