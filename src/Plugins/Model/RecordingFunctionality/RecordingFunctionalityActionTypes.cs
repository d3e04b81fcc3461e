/*
 * String action names; nameof makes each value equal its identifier, so OnBrowserShown holds
 * "OnBrowserShown".
 */
namespace CytaRo.Plugins.Model.RecordingFunctionality;

public static class RecordingFunctionalityActionTypes
{
  public const string OnBrowserStarted = nameof(OnBrowserStarted);
  public const string OnBrowserClosed = nameof(OnBrowserClosed);
  public const string OnBrowserHidden = nameof(OnBrowserHidden);
  public const string OnBrowserShown = nameof(OnBrowserShown);
}
