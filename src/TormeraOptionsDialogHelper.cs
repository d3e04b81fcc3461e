using System.Windows;
using BelsaTra.Utils;
using TormeraComponents;
using ManagedInterfaces;

namespace CytaRo
{
  public class TormeraOptionsDialogHelper
  {
    /// <summary>
    /// Opens the search plugins' options (the options dialog on its search-plugins page).
    /// </summary>
    public static System.Action<Window> OpenSearchPluginsOptionsDialog { get; set; } = window => openOptionsDialog(EOptionsPages.SEARCHPLUGINS);

    /// <summary>
    /// Opens the options dialog on its general page (the main window's options button).
    /// </summary>
    public static void openOptionsDialog()
    {
      openOptionsDialog(EOptionsPages.GENERAL);
    }

    /// <summary>
    /// Opens the options dialog (Options.OptionsDialog; the older OptionsDialog only shows the pages
    /// that the kernel hands it) on the given page; every page stays reachable.
    /// </summary>
    public static void openOptionsDialog(EOptionsPages firstPage)
    {
      UIDispatcher.Dispatcher.Invoke(() =>
      {
        var dialog = new Options.OptionsDialog();
        OptionsPageTypes page = pageOf(firstPage);
        // a page that this version does not show leaves the first page selected
        if (dialog.optionsView.Vm.Pages.Exists(p => p.PageType == page))
          dialog.optionsView.Vm.SelectPage(page);
        dialog.ShowDialog();
      });
    }

    static OptionsPageTypes pageOf(EOptionsPages page)
    {
      switch (page)
      {
        case EOptionsPages.RADIOANDWISHES:
        case EOptionsPages.PAGE_CONTENT:
          return OptionsPageTypes.RadioAndWishes;
        case EOptionsPages.SEARCHPLUGINS:
        case EOptionsPages.eOptionsPageMusicWebsites:
        case EOptionsPages.Plugins:
          return OptionsPageTypes.MusicServices;
        case EOptionsPages.STORAGESANDOUTPUT:
          return OptionsPageTypes.StorageOutput;
        case EOptionsPages.UISETTINGS:
          return OptionsPageTypes.UI;
        case EOptionsPages.MediaOptions:
          return OptionsPageTypes.Player;
        default:
          return OptionsPageTypes.General;
      }
    }

    public static void openOptionsDialogPage(OptionsPageTypes page, string targetSection = null)
    {
      // Marshalled to the UI thread because it creates a window, so it can be called from any
      // thread.
      UIDispatcher.Dispatcher.Invoke(() => new Options.OptionsDialog().ShowOptionsPage(page, targetSection));
    }

    /// <summary>
    /// Select the settings tab and open the given page in it.
    /// </summary>
    public static void openSettingsTab(OptionsPageTypes page, string targetSection = null)
    {
      // When there is no tab selector, the settings page is still opened.
      GUITabSelector.Instance?.selectTab(TormeraTabViews.Settings);
      Options.SettingsTab.OpenSettingsTab(page, targetSection);
    }
  }
}
