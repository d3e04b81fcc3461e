/*
 * Wraps a video site hint for binding. It copies the hint's name into a Name property that
 * notifies only when the value actually differs.
 */
namespace CytaRo
{
    using ManagedInterfaces;

public class VideoSiteHintViewModel : BindableObject
{
    public VideoSiteHintViewModel(Capture.VideoSiteHint siteHint)
    {
        SiteHint = siteHint;
        Name = SiteHint.Name;
    }

    private string name = string.Empty;
    public string Name
    {
        get { return name; }
        set
        {
            if (name != value)
            {
                name = value;
                Notify("Name");
            }
        }
    }

    public Capture.VideoSiteHint SiteHint { get; private set; }
}
}
