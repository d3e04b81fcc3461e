/*
 * Picks the list box item template: a CapturedItem gets the queued or captured template, looked up
 * by key in the dictionary passed to the constructor, and anything else falls back to the default.
 */
using Capture;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo {
	sealed class ListBoxItemTemplateSelector : DataTemplateSelector {
		private ResourceDictionary resourceDictionary;

		public ListBoxItemTemplateSelector(ResourceDictionary resourceDictionary)
		{
			this.resourceDictionary = resourceDictionary;
		}

		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			
			// Anything that is not a CapturedItem, or null, gets the default template.
			CapturedItem capturedItem = item as CapturedItem;
			if (capturedItem == null) {
				return base.SelectTemplate(item, container);
			}

			// The as cast yields null when the resource is not a DataTemplate.
			if (capturedItem.IsQueuedItem) {
				return GUIUtils.GetResource("ListBox_QueuedItemTemplate", resourceDictionary) as DataTemplate;
			} else {
				return GUIUtils.GetResource("ListBox_CapturedItemTemplate", resourceDictionary) as DataTemplate;
			}

		}

	}
}
