/*
 * A view model for a step that lists audio site hints in three bindable columns and restores the
 * last chosen session method and site. Init must run the steps in order: fill Sites without
 * duplicates, split it into columns, then restore the last method and site, since finding the site
 * searches Sites. The LastMethod and LastSite setters write back to the data model, so the value
 * is stored there whether it was restored or chosen by the user. HasLastMethod and HasLastSite
 * mark which of the two was selected most recently.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ManagedInterfaces;
using Capture;


namespace CytaRo
{
    public class AudioSessionSelectionStep_Sites : BindableObject
    {
        public AudioSessionSelectionStep_Sites(ICaptureAudioDataModel dataModel)
        {
            _dataModel = dataModel;

            HasLastMethod = false;
            // Backing fields are set directly, so the constructor does not write default values
            // into the data model through the setters.
            lastMethod = AudioSessionType.Default;
            HasLastSite = false;
            lastSite = null;
        }

        public void Init()
        {
            AddSites();
            SplitSitesByColumn();
            SetLastMethod();
            SetLastSite();
        }

        private void AddSites()
        {
            Sites.Clear();

            foreach (AudioSiteHint siteHint in _dataModel.SiteHints.Sites)
                AddSite(siteHint);
        }

        private void AddSite(AudioSiteHint siteHint)
        {
            // A hint equal to one already listed is skipped, so the first occurrence is the one
            // kept.
            AudioSiteHintViewModel site = FindSite(siteHint);
            if (site == null)
            {
                Sites.Add(new AudioSiteHintViewModel(siteHint));
            }
        }

        private AudioSiteHintViewModel FindSite(AudioSiteHint siteHint)
        {
            foreach (AudioSiteHintViewModel slVM in Sites)
            {
                if (slVM.SiteHint.Equals(siteHint))
                    return slVM;
            }
            return null;
        }

        private AudioSiteHintViewModel FindSiteByName(String name)
        {
            foreach (AudioSiteHintViewModel slVM in Sites)
            {
                // Name matching is case-sensitive, and the first site with that name wins.
                if (slVM.SiteHint.Name.Equals(name))
                    return slVM;
            }
            return null;
        }

        private void SetLastMethod()
        {
            LastMethod = _dataModel.LastSelectedSessionType;
            // The method counts as last selected only when it is not Default and the data model
            // says a method was picked last.
            if (LastMethod != AudioSessionType.Default)
                HasLastMethod = (_dataModel.WhatWasSelectedLast == LastSelected.Method);
            else
                HasLastMethod = false;
        }

        private void SetLastSite()
        {
            AudioSiteHintViewModel lastSelected = FindSiteByName(_dataModel.LastSelectedSiteHintName);
            if (lastSelected != null)
            {
                LastSite = lastSelected;
                HasLastSite = (_dataModel.WhatWasSelectedLast == LastSelected.Site);
            }
            else
            {
                LastSite = null;
                HasLastSite = false;

                // If the remembered site is no longer offered, the last-selected marker is reset
                // to None, so no stale site is flagged.
                if (_dataModel.WhatWasSelectedLast == LastSelected.Site)
                    _dataModel.WhatWasSelectedLast = LastSelected.None;
            }
        }

        private void SplitSitesByColumn()
        {
            Sites1.Clear();
            Sites2.Clear();
            Sites3.Clear();

            int remainingSites = Sites.Count;

            // With 7 sites, onePart is ceil(7/3) = 3, and the columns get 3, 3 and 1. With 2
            // sites, onePart is 1, the columns get 1 and 1, and the third stays empty. With 0
            // sites, onePart is 0 and the method returns at once.
            int onePart = (int)Math.Ceiling((double)Sites.Count / 3);

            int number = 0;
            // When fewer sites remain than one column's share, remainingSites % onePart equals
            // remainingSites, so the last filled column takes the remainder.
            number = (remainingSites < onePart)? remainingSites % onePart : onePart;
       
            remainingSites -= number;

            if (number == 0)
                return;

            // New collections are assigned rather than filled, so each setter raises a change
            // notice. Columns left out by an early return stay empty from the Clear calls above.
            Sites1 = new ObservableCollection<AudioSiteHintViewModel>(Sites.GetRange(0, number));

            number = (remainingSites < onePart) ? remainingSites % onePart : onePart;
            remainingSites -= number;

            if (number == 0)
                return;

            // The start offsets onePart and onePart * 2 are valid because a column is reached only
            // after each earlier column took exactly onePart items.
            Sites2 = new ObservableCollection<AudioSiteHintViewModel>(Sites.GetRange(onePart, number));

            number = (remainingSites < onePart) ? remainingSites % onePart : onePart;
            remainingSites -= number;

            if (number == 0)
                return;

            Sites3 = new ObservableCollection<AudioSiteHintViewModel>(Sites.GetRange(onePart * 2, number));
        }

        ICaptureAudioDataModel _dataModel;
        public ICaptureAudioDataModel Model { get { return _dataModel; } }

        private bool hasLastMethod;
        public bool HasLastMethod
        {
            get { return hasLastMethod; }
            set
            {
                if (hasLastMethod != value)
                {
                    hasLastMethod = value;
                    Notify("HasLastMethod");
                }
            }
        }

        private AudioSessionType lastMethod;
        public AudioSessionType LastMethod
        {
            get { return lastMethod; }
            set
            {
                if (lastMethod != value)
                {
                    lastMethod = value;

                    // Writes through to the data model, so a change here persists the method
                    // choice.
                    _dataModel.LastSelectedSessionType = lastMethod;

                    Notify("LastMethod");
                }
            }
        }

        private bool hasLastSite;
        public bool HasLastSite
        {
            get { return hasLastSite; }
            set
            {
                if (hasLastSite != value)
                {
                    hasLastSite = value;
                    Notify("HasLastSite");
                }
            }
        }

        private AudioSiteHintViewModel lastSite;
        public AudioSiteHintViewModel LastSite
        {
            get { return lastSite; }
            set
            {
                if (lastSite != value)
                {
                    lastSite = value;
                    // A null site is not written back, so clearing LastSite leaves the stored name
                    // in the data model unchanged.
                    if (lastSite != null)
                        _dataModel.LastSelectedSiteHintName = lastSite.SiteHint.Name;
                    Notify("LastSite");
                }
            }
        }

        /// <summary>
        /// A plain list, not observable; views bind to Sites1 to Sites3 instead.
        /// </summary>
        public List<AudioSiteHintViewModel> Sites = new List<AudioSiteHintViewModel>();

        /// <summary>
        /// OC for binding support
        /// </summary>
        private ObservableCollection<AudioSiteHintViewModel> _sites1 = new ObservableCollection<AudioSiteHintViewModel>();
        public ObservableCollection<AudioSiteHintViewModel> Sites1
        {
            get { return _sites1; }
            set
            {
                if (_sites1 != value)
                {
                    _sites1 = value;
                    Notify("Sites1");
                }
            }
        }

        private ObservableCollection<AudioSiteHintViewModel> _sites2 = new ObservableCollection<AudioSiteHintViewModel>();
        public ObservableCollection<AudioSiteHintViewModel> Sites2
        {
            get { return _sites2; }
            set
            {
                if (_sites2 != value)
                {
                    _sites2 = value;
                    Notify("Sites2");
                }
            }
        }

        private ObservableCollection<AudioSiteHintViewModel> _sites3 = new ObservableCollection<AudioSiteHintViewModel>();
        public ObservableCollection<AudioSiteHintViewModel> Sites3
        {
            get { return _sites3; }
            set
            {
                if (_sites3 != value)
                {
                    _sites3 = value;
                    Notify("Sites3");
                }
            }
        }
    }
}
