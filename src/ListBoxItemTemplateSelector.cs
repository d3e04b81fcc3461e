using Capture;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo {
	/// <summary>
	/// Chooses each entry's layout by recording state, looking both layouts up by key in the given
	/// dictionary.
	/// </summary>
	sealed class ListBoxItemTemplateSelector : DataTemplateSelector {
		private ResourceDictionary resourceDictionary;

		public ListBoxItemTemplateSelector(ResourceDictionary resourceDictionary)
		{
			this.resourceDictionary = resourceDictionary;
		}

		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			
			// Items must be CapturedItem; any other type, or null, throws here.
			if ((item as CapturedItem).IsQueuedItem) {
				return GUIUtils.GetResource("ListBox_QueuedItemTemplate", resourceDictionary) as DataTemplate;
			} else {
				return GUIUtils.GetResource("ListBox_CapturedItemTemplate", resourceDictionary) as DataTemplate;
			}

		}

	}
}
