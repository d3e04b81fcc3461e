/*
 * Groups plugin model types: option kinds, dialog scenarios for the connect and disconnect flows,
 * dialog button actions, the two content retrieval mode strings, multi-plugin footer actions, and
 * plugin execute command types.
 */
namespace CytaRo.Plugins.Model;

public enum PluginOptions
{
  Unknown,
  RecordingSpeed,
  EncodingProfile
}

public enum PluginDialogScenario
{
  /// <summary>
  /// Explicitly zero, so it is the value an unset field of this enum holds.
  /// </summary>
  NO_STATE = 0,

  // CONNECT
  INSTALL_WAIT,
  CONNECT_WAIT,
  BROKEN_WAIT,
  INITIALISING_IN_PROGRESS,
  INITIALISING_SUCCEED,
  INITIALISING_FAILED,

  // DISCONNECT
  DISCONNECT,
}

public enum PluginDialogAction
{
  NO_ACTION = 0,
  CANCEL,
  NEXT,
  CONNECT,
  OK,
  DISABLE,
  TRY_AGAIN,
  DISCONNECT,
  INITIALISE,
}

public static class ContentRetrievingModeTypes
{
  public const string ModeDownload = "Download";
  public const string ModeRecording = "Recording";
}

public enum MultiPluginsFooterExpectedAction
{
  Unset,
  Connect,
  Disconnect,
  Manage
}

public enum PluginExecuteCommandType
{
  ShowActiveRecording,
  HideActiveRecording,
  ShowBrowser,
  HideBrowser,
  OpenInstance,
  CloseInstance,
  SHOW_RECORDING_APP,
  CLOSE_RECORDING_APP,
}
