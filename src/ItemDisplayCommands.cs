/*
 * Shared routed commands for the actions of an item display, such as marking an item reviewed,
 * toggling favourites or opening its folder. Each command is created without text, name or input
 * gestures, so it works only as an identity: a command binding reacts to a command only when it is
 * this exact object. Because the fields are static readonly, all displays in the process share one
 * instance per action.
 */
using System.Windows.Input;



namespace CytaRo
{
  // internally used click events of specific disply items
  public static class ItemDisplayCommands
  {
    public static readonly RoutedUICommand SetReviewedCommand = new RoutedUICommand();
    public static readonly RoutedUICommand DownloadLinkCommand = new RoutedUICommand();
    public static readonly RoutedUICommand AudioCutterCommand = new RoutedUICommand();
    public static readonly RoutedUICommand NormalizeCommand = new RoutedUICommand();
    public static readonly RoutedUICommand ReorderFilesCommand = new RoutedUICommand();
    public static readonly RoutedUICommand AppendToPlaylistCommand = new RoutedUICommand();
    public static readonly RoutedUICommand EditModeSwitchCommand = new RoutedUICommand();
    public static readonly RoutedUICommand EditTagsDialogCommand = new RoutedUICommand();
    public static readonly RoutedUICommand InternetTagsCommand = new RoutedUICommand();
    public static readonly RoutedUICommand UnifyGenreForArtistCommand = new RoutedUICommand();
    public static readonly RoutedUICommand BuyMusicCommand = new RoutedUICommand();
    public static readonly RoutedUICommand AnywhereCommand = new RoutedUICommand();
    public static readonly RoutedUICommand ToggleFavCommand = new RoutedUICommand();
    public static readonly RoutedUICommand ToggleWishCommand = new RoutedUICommand();
    public static readonly RoutedUICommand SearchCommand = new RoutedUICommand();
    public static readonly RoutedUICommand BrowseSourceCommand = new RoutedUICommand();
    public static readonly RoutedUICommand ConvertCommand = new RoutedUICommand();
    public static readonly RoutedUICommand ShowInCollectionCommand = new RoutedUICommand();
    public static readonly RoutedUICommand OpenFolderCommand = new RoutedUICommand();

    public static readonly RoutedUICommand CleanDuplicatesCommand = new RoutedUICommand();
  }
}
