/*
 * Picks a list item's data template from its template type, as read by MoListItemUtils. Each of
 * the seven types maps to its own settable template. An item that is not a UVItemViewModel, or has
 * an unlisted type, gets the normal template.
 */
using System.Windows;
using System.Windows.Controls;

using MOP;

namespace CytaRo
{
	public class MoListItemDataTemplateSelector : DataTemplateSelector
	{
		#region Data Templates

		public DataTemplate NormalItemDataTemplate { get; set; }
		public DataTemplate HeaderItemDataTemplate { get; set; }
		public DataTemplate ImageItemDataTemplate { get; set; }
		public DataTemplate MaeAudioVideoCategoryItemDataTemplate { get; set; }
		public DataTemplate MaeMainCategoryItemDataTemplate { get; set; }
		public DataTemplate MaeCategoryItemDataTemplate { get; set; }
		public DataTemplate ListSeparatorDataTemplate { get; set; }
		#endregion


		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// This mirrors the switch in MoListItemStyleSelector, so an item's template and style
			// follow the same template type.
			switch (MoListItemUtils.getItemTemplateType(item))
			{
				case UVItemViewModel.ItemTemplateType.NORMAL:
					return NormalItemDataTemplate;
				case UVItemViewModel.ItemTemplateType.HEADER:
					return HeaderItemDataTemplate;
				case UVItemViewModel.ItemTemplateType.IMAGE:
					return ImageItemDataTemplate;
				case UVItemViewModel.ItemTemplateType.MAE_AV_CATEGORY:
					return MaeAudioVideoCategoryItemDataTemplate;
				case UVItemViewModel.ItemTemplateType.MAE_MAIN_CATEGORY:
					return MaeMainCategoryItemDataTemplate;
				case UVItemViewModel.ItemTemplateType.MAE_CATEGORY:
					return MaeCategoryItemDataTemplate;
				case UVItemViewModel.ItemTemplateType.SEPARATOR:
					return ListSeparatorDataTemplate;
				// A template property left unset makes this return null for its type.
				default:
					return NormalItemDataTemplate;
			}
		}
	}
}
