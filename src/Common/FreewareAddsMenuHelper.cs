/*
 * Adds one freeware advertisement item to a context menu or command menu, but only in a freeware
 * build when an ad is registered under the given menu key.
 */
using System.Linq;
using System.Windows.Controls;
using Dialog_API;
using Dialog_API.FreewareAds;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo.Common;

public class FreewareAddsMenuHelper
{
    public static void Initialize(ContextMenu contextMenu, string menuKey)
    {
        if (!TormeraComponents.TormeraInfo.Instance.IsTormeraFreeware) return;
        if (!DialogAPI.Instance.GetFreewareAds().MenuAds.TryGetValue(menuKey, out MenuAd? menuAd)) return;
        // Any existing FreewareAdMenuItem stops the add, even one added under another key, so
        // repeated calls leave at most one ad item per menu.
        if (contextMenu.Items.OfType<FreewareAdMenuItem>().Any()) return;
        contextMenu.Items.Add(new FreewareAdMenuItem(menuAd));
    }

    public static void Initialize(CommandMenu commandMenu, string menuKey)
    {
        if (!TormeraComponents.TormeraInfo.Instance.IsTormeraFreeware) return;
        if (!DialogAPI.Instance.GetFreewareAds().MenuAds.TryGetValue(menuKey, out MenuAd? menuAd)) return;
        if (commandMenu.Items.OfType<FreewareAdMenuItem>().Any()) return;
        commandMenu.Items.Add(new FreewareAdMenuItem(menuAd));
    }
}
