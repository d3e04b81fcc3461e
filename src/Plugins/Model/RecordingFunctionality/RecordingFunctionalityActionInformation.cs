/*
 * Plain data holders for one recording action: an event name plus arguments carrying the id,
 * plugin name and title.
 */
namespace CytaRo.Plugins.Model.RecordingFunctionality
{
	public class RecordingFunctionalityActionInformation
	{
		public string Event { get; set; }
		public RecordingFunctionalityActionArguments Arguments { get; set; }
	}

	public class RecordingFunctionalityActionArguments
	{
		public string Id { get; set; }
		public string PluginName { get; set; }
		public string Title { get; set; }
	}
}
