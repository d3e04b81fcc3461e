/*
 * Design-time data model that fills the new-tags dialog with fixed sample tags and flags so its
 * layout can be previewed without real data.
 */
namespace CytaRo {
	using BelsaTra.Utils;
	
	using TormeraComponents;
	
	
	public class AutoCompleteTags_NewTagsDialog_DesignModeDataModel : AutoCompleteTags_NewTagsDialog_DataModel {

		public AutoCompleteTags_NewTagsDialog_DesignModeDataModel() {
			// The two PrimaryTags sets share the first two values and the image path. They differ
			// in the third value and in the opening of the multi-line text, so the preview has two
			// distinct sets to display.
			initTags(new PrimaryTags(
				"Michael Jackson",
				"Thriller",
				"blabla",
				"It's close to midnight, and something evil's lurkin' in the dark\n" +
					"Under the moonlight, you see a sight that almost stops your heart\n" +
					"You try to scream, but terror takes the sound before you make it",
				"pack://application:,,,/CytaRo;component/Resources/DesignMode/artist1.png"
			), new PrimaryTags(
				"Michael Jackson",
				"Thriller",
				"Thriller",
				"And here's some new text ... It's close to midnight, and something evil's lurkin' in the dark\n" +
					"Under the moonlight, you see a sight that almost stops your heart\n" +
					"You try to scream, but terror takes the sound before you make it",
				"pack://application:,,,/CytaRo;component/Resources/DesignMode/artist1.png"
			));

			// All four flags are switched on for the preview.
			IsNormalMode = true;
			IsCalledFromEditTagsDlg = true;
			IsEditMode = true;
			ShowOldTags = true;
		}

	}
}
