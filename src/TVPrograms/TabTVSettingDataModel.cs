/*
 * Holds the TV-program settings: a minimum duration with a switch for its filter, plus a name and
 * a URL, each exposed so that bindings are notified.
 */
using ManagedInterfaces;

namespace TVPrograms
{
    public class TabTVSettingDataModel : BindableObject
    {
        public int MinimalDuration
        {
            get { return minimalDuration; }
            // Each setter goes through SetAndNotify with its own property name, so the string must
            // match the property's name exactly.
            set { SetAndNotify(ref minimalDuration, value, "MinimalDuration"); }
        }
        /// <summary>
        /// Starts at 1. The filter is off and the strings start empty rather than null.
        /// </summary>
        private int minimalDuration = 1;

        public bool UseMinimalDurationFilter
        {
            get { return useMinimalDurationFilter; }
            set { SetAndNotify(ref useMinimalDurationFilter, value, "UseMinimalDurationFilter"); }
        }
        private bool useMinimalDurationFilter = false;

        public string Name
        {
            get { return name; }
            set { SetAndNotify(ref name, value, "Name"); }
        }
        private string name = "";

        public string Url
        {
            get { return url; }
            set { SetAndNotify(ref url, value, "Url"); }
        }
        private string url = "";
    }
}
