/*
 * Browser window kinds and initialisation states, plus an empty event-args class and a matching
 * handler delegate for search-proposal events.
 */
namespace CytaRo
{
  public enum WebBrowserType
  {
    Default,
    Capture,
    TV,
    Information,
    Dialog
  }

  public enum WebBrowserInitializationState
  {
    Unset,
    Started,
    Completed,
    Failed
  }

  public class SearchProposalEventArgs : System.EventArgs
  {
  }

  public delegate void SearchProposalEventHandler( object sender,
                                                   SearchProposalEventArgs e );
}
