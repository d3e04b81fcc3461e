namespace CytaRo;

/// <summary>
/// NOTE - used as data source for both history back/forward drop-down lists
/// </summary>
public class HistoryDropDownItem(string locationDescription, string itemName)
{
	#region Properties
	
	/// <summary>
	/// Both values are fixed at construction; only Source can be reassigned later.
	/// </summary>
	public string LocationDescription { get; } = locationDescription;
	
	public string ItemName { get; } = itemName;
	
	public TormeraComponents.ViewHistory.HistoryItem Source { get; set; }
	
	#endregion
}
