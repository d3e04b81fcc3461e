// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TVPrograms
{
    public partial class TVProgramsPlayerSettings
    {
        public static TVPrograms.TVProgramsPlayerSettings Instance { get; set; } = new TVPrograms.TVProgramsPlayerSettings();

        public bool UseViewport { get; set; }
    }
}
