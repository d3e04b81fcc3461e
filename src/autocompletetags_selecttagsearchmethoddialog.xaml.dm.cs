/*
 * Design-time data model with a fixed base value that always reports a fingerprint service as
 * present, for previewing the search-method dialog.
 */
namespace CytaRo {
	using BelsaTra.Utils;
	
	using TormeraComponents;
	
	
	public class AutoCompleteTags_SelectTagSearchMethodDialog_DesignModeDataModel : AutoCompleteTags_SelectTagSearchMethodDialog_DataModel {
		public AutoCompleteTags_SelectTagSearchMethodDialog_DesignModeDataModel()
			: base(27) {}

		public override bool HasFingerprintService { get { return true; } }
	}
}
