/*
 * Builds the discounted upgrade offers page with its own view model as data context. It also
 * builds a popup that hosts that page and tells the view model each time the popup opens or
 * closes.
 */
using TormeraComponents;
using ManagedConfig;
using ManagedInterfaces;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Options;

public partial class Popup_DiscountedUpgradeOffers : PageBase
{
    public Popup_DiscountedUpgradeOffersVm Vm { get; } = new();

    public Popup_DiscountedUpgradeOffers()
    {
        InitializeComponent();
        DataContext = Vm;
    }
}

public class DiscountedUpgradeOffersPopup : WPFPopup
{
    public DiscountedUpgradeOffersPopup()
    {
        var content = new Popup_DiscountedUpgradeOffers();

        Content = content;

        Opened += (s, e) => { content.Vm.onOpened(); };
        Closed += (s, e) => { content.Vm.onClosed(); };
    }
}
