/*
 * View model for picking a video site. Init must run after construction: it fills Sites from the
 * data model's site hints without duplicates, splits them into three bound column lists, then
 * restores the last method and site. LastMethod and LastSite write back into the shared data model
 * when they change, so restoring also updates the model. HasLastMethod and HasLastSite are true
 * only when that choice was the model's most recent selection.
 */
namespace CytaRo
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using ManagedInterfaces;
    using Capture;

public class VideoSessionSelectionStep_Sites : BindableObject
{
    /// <summary>
    /// Assigns the lastMethod and lastSite fields directly, because the properties would write
    /// Unknown or a site name back into the data model.
    /// </summary>
    public VideoSessionSelectionStep_Sites(Capture.ICaptureVideoDataModel dataModel)
    {
        _dataModel = dataModel;

        HasLastMethod = false;
        lastMethod = VideoSessionType.Unknown;

        HasLastSite = false;
        lastSite = null;
    }

    /// <summary>
    /// The split and SetLastSite both read Sites, so AddSites must run first.
    /// </summary>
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

        // add factory videosites
        foreach (Capture.VideoSiteHint videoSiteHint in _dataModel.SiteHints.Sites)
        {
            AddSite(videoSiteHint);
        }
    }

    /// <summary>
    /// Matching uses the hint's Equals, so duplicate hints from the data model are listed only
    /// once.
    /// </summary>
    private void AddSite(Capture.VideoSiteHint siteHint)
    {
        var site = FindSite(siteHint);
        if (site == null)
            Sites.Add(new VideoSiteHintViewModel(siteHint));
    }

    private VideoSiteHintViewModel FindSite(Capture.VideoSiteHint siteHint)
    {
        foreach (VideoSiteHintViewModel hint in Sites)
        {
            if (hint.SiteHint.Equals(siteHint))
                return hint;
        }
        return null;
    }

    /// <summary>
    /// The name match is case-sensitive. A null LastSelectedSiteHintName matches nothing, because
    /// string.Equals(null) returns false.
    /// </summary>
    private VideoSiteHintViewModel FindSiteByName(string name)
    {
        foreach (VideoSiteHintViewModel hint in Sites)
        {
            if (hint.SiteHint.Name.Equals(name))
                return hint;
        }
        return null;
    }

    private void SetLastMethod()
    {
        LastMethod = _dataModel.LastSelectedSessionType;
        if (LastMethod != VideoSessionType.Unknown)
        {
            // A stored method counts as the last choice only if the model says a method, not a
            // site, was selected last.
            HasLastMethod = _dataModel.WhatWasSelectedLast == LastSelected.Method;
        }
        else
        {
            HasLastMethod = false;
        }
    }

    private void SetLastSite()
    {
        var site = FindSiteByName(_dataModel.LastSelectedSiteHintName);
        if (site != null)
        {
            LastSite = site;
            HasLastSite = (_dataModel.WhatWasSelectedLast == LastSelected.SiteHint) ? true : false;
        }
        else
        {
            // When the remembered site is no longer listed, a last selection that pointed at a
            // site is reset to None in the model.
            LastSite = null;
            HasLastSite = false;
            if (_dataModel.WhatWasSelectedLast == LastSelected.SiteHint)
                _dataModel.WhatWasSelectedLast = LastSelected.None;
        }
    }

    /// <summary>
    /// Each column takes up to count = ceil(n/3) sites in list order. For example, 7 sites give
    /// count 3 and columns of 3, 3 and 1. With 4 sites, count is 2, the columns get 2 and 2, and
    /// the third stays as cleared. With 0 sites, count is 0 and the method returns before replacing
    /// any column.
    /// </summary>
    private void SplitSitesByColumn()
    {
        // Clearing first leaves columns empty when an early return skips reassigning them.
        Sites1.Clear();
        Sites2.Clear();
        Sites3.Clear();

        #region split by max = 3, with fillin
        int remain = Sites.Count;
        int count = (int)System.Math.Ceiling(Sites.Count / 3.0);
        int range = 0;
        // remain % count equals remain here, because remain < count, so the last column takes just
        // the leftover sites.
        if (remain < count)
        {
            range = remain % count;
        }
        else
        {
            range = count;
        }

        remain -= range;
        if (range == 0)
            return;

        Sites1 = new ObservableCollection<VideoSiteHintViewModel>(Sites.GetRange(0, range));

        if (remain < count)
        {
            range = remain % count;
        }
        else
        {
            range = count;
        }
        
        remain -= range;
        if (range == 0)
            return;

        Sites2 = new ObservableCollection<VideoSiteHintViewModel>(Sites.GetRange(count, range));

        if (remain < count)
        {
            range = remain % count;
        }
        else
        {
            range = count;
        }

        remain -= range;
        if (range == 0)
            return;

        Sites3 = new ObservableCollection<VideoSiteHintViewModel>(Sites.GetRange(2 * count, range));
        #endregion
    }

    /// <summary>
    /// The same data model that LastMethod and LastSite write into.
    /// </summary>
    private Capture.ICaptureVideoDataModel _dataModel;
    public Capture.ICaptureVideoDataModel Model { get { return _dataModel; } }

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

    private VideoSessionType lastMethod;
    public VideoSessionType LastMethod
    {
        get { return lastMethod; }
        set
        {
            if (lastMethod != value)
            {
                lastMethod = value;
                // Every change is stored in the model's LastSelectedSessionType.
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

    private VideoSiteHintViewModel lastSite;
    public VideoSiteHintViewModel LastSite
    {
        get { return lastSite; }
        set
        {
            if (lastSite != value)
            {
                lastSite = value;
                // The name is read from the new value, so assigning null leaves the model's name as is.
                if (lastSite != null)
                    _dataModel.LastSelectedSiteHintName = lastSite.SiteHint.Name;
                Notify("LastSite");
            }
        }
    }

    private ObservableCollection<VideoSiteHintViewModel> _sites1 = new ObservableCollection<VideoSiteHintViewModel>();
    public ObservableCollection<VideoSiteHintViewModel> Sites1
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

    private ObservableCollection<VideoSiteHintViewModel> _sites2 = new ObservableCollection<VideoSiteHintViewModel>();
    public ObservableCollection<VideoSiteHintViewModel> Sites2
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

    private ObservableCollection<VideoSiteHintViewModel> _sites3 = new ObservableCollection<VideoSiteHintViewModel>();
    public ObservableCollection<VideoSiteHintViewModel> Sites3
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

    /// <summary>
    /// A plain field with no change notification. The bound Sites1 to Sites3 reflect it only after
    /// Init rebuilds them.
    /// </summary>
    public List<VideoSiteHintViewModel> Sites = new List<VideoSiteHintViewModel>();
}
}
