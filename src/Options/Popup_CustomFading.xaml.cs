/*
 * Code-behind that only builds the custom fading page from its XAML markup.
 */
using ManagedConfig;
using ManagedInterfaces;
using BelsaTra.RSControls;
using System.Windows;

namespace CytaRo.Options;

public partial class Popup_CustomFading : PageBase
{
    public Popup_CustomFading() => InitializeComponent();
}
