/*
 * Chooses the WPF data template for each row: items whose IsQueuedItem is true get the
 * "QueuedItemTemplate" resource and all others get "CapturedItemTemplate", both looked up in the
 * dictionary given to the constructor.
 */
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Audio.ViewModel
{
	internal sealed class TableViewItemTemplateSelector : DataTemplateSelector
	{
		private ResourceDictionary resourceDictionary;

		public TableViewItemTemplateSelector(ResourceDictionary resourceDictionary)
		{
			this.resourceDictionary = resourceDictionary;
		}


		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (((item as Capture.CapturedItem).IsQueuedItem))
			{
				return GUIUtils.GetResource("QueuedItemTemplate", resourceDictionary) as DataTemplate;
			}

			return GUIUtils.GetResource("CapturedItemTemplate", resourceDictionary) as DataTemplate;
		}
	}
}
