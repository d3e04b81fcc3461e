/*
 * Picks the data template for a cover list item. A UVItemViewModel flagged as an artist gets the
 * artist template. Every other item gets the other template, including null and objects of any
 * other type.
 */
using System.Windows;
using System.Windows.Controls;

using MOP;
using BelsaTra.Utils;

namespace CytaRo
{
	public class MoCoverListItemDataTemplateSelector : DataTemplateSelector
	{
		public DataTemplate ArtistItemDataTemplate { get; set; }
		public DataTemplate OtherItemDataTemplate { get; set; }


		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			UVItemViewModel ivm = item as UVItemViewModel;
			if (null == ivm) return OtherItemDataTemplate;

			return ivm.IsArtistType ? ArtistItemDataTemplate : OtherItemDataTemplate;
		}
	}
}
