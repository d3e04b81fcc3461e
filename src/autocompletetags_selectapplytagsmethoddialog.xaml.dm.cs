/*
 * Design-time data model that passes fixed sample values to the base constructor so the
 * apply-method dialog can be previewed.
 */
namespace CytaRo {
	using BelsaTra.Utils;
	
	using TormeraComponents;
	

	public class AutoCompleteTags_SelectApplyTagsMethodDialog_DesignModeDataModel : AutoCompleteTags_SelectApplyTagsMethodDialog_DataModel {
		public AutoCompleteTags_SelectApplyTagsMethodDialog_DesignModeDataModel()
			: base(33, 13, 20, 22, false) {}
	}
}
