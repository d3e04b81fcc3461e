/*
 * Wraps an audio site hint for binding. It copies the hint's name into a Name property that
 * notifies only when the value actually differs.
 */
namespace CytaRo
{
    using ManagedInterfaces;

public class AudioSiteHintViewModel : BindableObject
{
    public AudioSiteHintViewModel(Capture.AudioSiteHint siteHint)
    {
        SiteHint = siteHint;
        Name = siteHint.Name;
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

    public Capture.AudioSiteHint SiteHint { get; private set; }
}
}
