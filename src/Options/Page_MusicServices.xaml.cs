/*
 * Options page for music services. Its view model exposes one setting, the minimum star rating,
 * which is loaded from CSearchMusicConfig with a default of 2 and written back to it by
 * OnQualityChanged.
 */
using TormeraComponents;
using ManagedConfig;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Options
{
    public partial class Page_MusicServices : PageBase
    {
        public Page_MusicServices()
        {
            InitializeComponent();
        }
    }

    public class Page_MusicServicesVm : PageBaseVm
    {
        private ResettableValue<int> quality;

        public ResettableValue<int> Quality
        {
            get { return quality; }
            // Goes through SetAndNotify so bindings pick up the new wrapper that each
            // OnLoadSettings call creates.
            set { SetAndNotify(ref quality, value); }
        }

        public override void OnLoadSettings()
        {
            Quality = new ResettableValue<int>(CSearchMusicConfig.Instance.MinimumStarsRating, 2, OnQualityChanged);
        }

        private void OnQualityChanged(int newValue)
        {
            CSearchMusicConfig.Instance.MinimumStarsRating = newValue;
        }
    }
}
