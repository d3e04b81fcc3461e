/*
 * Builds the list of site groups for a session selection step from the data model, and tracks
 * which session (a capture method or a site) was chosen last. Init regroups the data model's sites
 * by GroupName into AllSites, copies a possibly shortened prefix into LessSites, publishes that
 * through Sites and sets HasMoreToShow. ShowAllSites later swaps in the full list. Setting
 * LastSessionInfo writes the choice back to the data model and splits it into LastMethod or
 * LastSite, both of which notify bindings. Init must run before ShowAllSites or any site lookup,
 * because AllSites is filled only there.
 */
using Capture;
using ManagedInterfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CytaRo
{
    /// <summary> A session selection step sites. </summary>
    public class CommonAudioVideo_SessionSelectionStep_Sites : BindableObject
    {
        private CommonAudioVideoDataModel _dataModel = null;

        /// <summary>
        /// AllSites keeps groups in the order their first site appeared; LessSites is always a
        /// leading slice of it, used for the collapsed view.
        /// </summary>
        private List<CaptureSessionInfoGroup> AllSites = new List<CaptureSessionInfoGroup>();
        private List<CaptureSessionInfoGroup> LessSites = new List<CaptureSessionInfoGroup>();

        /// <summary>
        /// _lastSite and _lastMethod are derived only from this field by the LastSessionInfo
        /// setter, and at most one of them is non-null at a time.
        /// </summary>
        private CaptureSessionInfo _lastSessionInfo = null;
        private CaptureSessionInfoGroup _lastSite = null;
        private CaptureSessionInfo _lastMethod = null;

        private ObservableCollection<CaptureSessionInfoGroup> _sites = new ObservableCollection<CaptureSessionInfoGroup>();

        private bool _hasMoreToShow = false;

        public CommonAudioVideo_SessionSelectionStep_Sites(CommonAudioVideoDataModel dataModel)
        {
            _dataModel = dataModel;
        }

        /// <summary>
        /// The last selection is restored only while nothing is selected, so calling Init again
        /// keeps a choice already made.
        /// </summary>
        public void Init()
        {
            AddSites();
            Sites.Clear();
            // GetRange hands the new collection a separate list, so the bound Sites is not tied to
            // LessSites; the property setter passes it to SetAndNotify under the name "Sites".
            Sites = new ObservableCollection<CaptureSessionInfoGroup>(LessSites.GetRange(0, LessSites.Count));
            // With 12 groups, LessSites holds 6 and this is true; with 9 groups, all 9 are shown
            // and it is false.
            HasMoreToShow = LessSites.Count < AllSites.Count;

            if (LastSessionInfo == null)
            {
                if (_dataModel.WhatWasSelectedLast == LastSelected.Method)
                {
                    LastSessionInfo = CaptureSessionInfo.getMethodSessionInfo(_dataModel.LastSelectedSessionType);
                }
                else if (_dataModel.WhatWasSelectedLast == LastSelected.Site)
                {
                    // If the remembered key matches no site in AllSites, FindSite returns null and
                    // nothing is selected.
                    LastSessionInfo = FindSite(_dataModel.LastSelectedSiteHintSourceKey);
                }
            }
        }

        private void AddSites()
        {
            AllSites.Clear();
            LessSites.Clear();

            foreach (SiteSessionInfo site in _dataModel.getAllSites())
                AddSite(site);

            // Lists of ten or more are cut to their first six, while nine or fewer are shown
            // whole, so the collapsed view never hides fewer than four groups (10 groups gives 6
            // shown, 4 hidden).
            if (AllSites.Count > 9)
                LessSites.AddRange(AllSites.GetRange(0, 6));
            else
                LessSites.AddRange(AllSites.GetRange(0, AllSites.Count));
        }
        /// <summary>
        /// Sites with the same GroupName share one group; the first such site creates it and later
        /// ones are added to it.
        /// </summary>
        private void AddSite(SiteSessionInfo siteInfo)
        {
            CaptureSessionInfoGroup grp = FindSiteGroup(siteInfo);
            if (grp == null)
                AllSites.Add(new CaptureSessionInfoGroup(siteInfo));
            else
                grp.AddSite(siteInfo);
        }

        private CaptureSessionInfoGroup FindSiteGroup(SiteSessionInfo siteInfo)
        {
            foreach (CaptureSessionInfoGroup capSiteGrp in AllSites)
            {
                if (capSiteGrp.GroupName.Equals(siteInfo.GroupName))
                    return capSiteGrp;
            }
            return null;
        }
        /// <summary>
        /// Searches the groups in AllSites order and returns the first match, or null when no group
        /// knows the key.
        /// </summary>
        private CaptureSessionInfo FindSite(string sourceKey)
        {
            foreach (CaptureSessionInfoGroup capSiteGrp in AllSites)
            {
                CaptureSessionInfo info = capSiteGrp.FindSite(sourceKey);
                if (info != null)
                    return info;
            }
            return null;
        }


        /// <summary> Gets the model. </summary>
        /// <value> The model. </value>

        public CommonAudioVideoDataModel Model { get { return _dataModel; } }

        /// <summary> Gets or sets information describing the last session. </summary>
        /// <value> Information describing the last session. </value>
        public CaptureSessionInfo LastSessionInfo
        {
            get { return _lastSessionInfo; }
            set
            {
                // Assigning the same value again does nothing, including no write to the data
                // model.
                if (_lastSessionInfo != value)
                {
                    _lastSessionInfo = value;
                    // The data model is updated before the LastSite and LastMethod notifications
                    // fire, so handlers of those see the stored choice.
                    _dataModel.setLastSelectedSession(_lastSessionInfo);

                    if (_lastSessionInfo == null)
                    {
                        LastSite = null;
                        LastMethod = null;
                    }
                    else if (_lastSessionInfo.IsMethod)
                    {
                        LastMethod = _lastSessionInfo;
                        LastSite = null;
                    }
                    else
                    {
                        // A fresh one-site group is built around the chosen session each time,
                        // rather than reusing a group from Sites.
                        LastSite = new CaptureSessionInfoGroup(_lastSessionInfo);
                        LastMethod = null;
                    }
                }

            }
        }

        /// <summary> Gets or sets the last site. </summary>
        /// <value> The last site. </value>
        public CaptureSessionInfoGroup LastSite
        {
            get { return _lastSite; }
            set
            {
                if (_lastSite != value)
                {
                    _lastSite = value;
                    Notify("LastSite");
                }
            }
        }

        /// <summary> Gets or sets the last method. </summary>
        /// <value> The last method. </value>
        public CaptureSessionInfo LastMethod
        {
            get { return _lastMethod; }
            set
            {
                if (_lastMethod != value)
                {
                    _lastMethod = value;
                    Notify("LastMethod");
                }
            }
        }

        /// <summary> Gets or sets the sites. </summary>
        /// <value> The sites. </value>
        public ObservableCollection<CaptureSessionInfoGroup> Sites
        {
            get { return _sites; }
            set
            {
                SetAndNotify<ObservableCollection<CaptureSessionInfoGroup>>(ref _sites, value, "Sites");
            }
        }

        /// <summary> Gets or sets a value indicating whether this object has more to show. </summary>
        /// <value> True if this object has more to show, false if not. </value>
        public bool HasMoreToShow
        {
            get { return _hasMoreToShow; }
            set
            {
                SetAndNotify<bool>(ref _hasMoreToShow, value, "HasMoreToShow");
            }
        }

        /// <summary>
        /// The old collection is emptied first, so anything still holding it sees it empty; the
        /// replacement is a copy of every group.
        /// </summary>
        public void ShowAllSites()
        {
            Sites.Clear();
            Sites = new ObservableCollection<CaptureSessionInfoGroup>(AllSites.GetRange(0, AllSites.Count));
            HasMoreToShow = false;
        }
    }
}
