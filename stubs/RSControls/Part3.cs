// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    public partial class WPFInfoTextBox
    {
        /// <summary>True while the text differs from the saved value; the box then takes its alarming style.</summary>
        public bool AlarmingState { get; set; }
    }
}
