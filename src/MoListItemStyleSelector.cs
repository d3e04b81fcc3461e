/*
 * Picks a list item's container style from the same template type the data template selector uses.
 * Each of the seven types maps to a settable style. Items that are not UVItemViewModel, and
 * unlisted types, get the normal style.
 */
using System.Windows;
using System.Windows.Controls;

using MOP;

namespace CytaRo
{
	public class MoListItemStyleSelector : StyleSelector
	{
		#region Item Styles
		public Style NormalItemStyle { get; set; }
		public Style HeaderItemStyle { get; set; }
		public Style ImageItemStyle { get; set; }
		public Style MaeAudioVideoCategoryItemStyle { get; set; }
		public Style MaeMainCategoryItemStyle { get; set; }
		public Style MaeCategoryItemStyle { get; set; }
		public Style ListSeparatorStyle { get; set; }
		#endregion


		public override Style SelectStyle(object item, DependencyObject container)
		{
			// Any case added here should be added to the data template selector too, or the two
			// will disagree for that type.
			switch (MoListItemUtils.getItemTemplateType(item))
			{
				case UVItemViewModel.ItemTemplateType.NORMAL:
					return NormalItemStyle;
				case UVItemViewModel.ItemTemplateType.HEADER:
					return HeaderItemStyle;
				case UVItemViewModel.ItemTemplateType.IMAGE:
					return ImageItemStyle;
				case UVItemViewModel.ItemTemplateType.MAE_AV_CATEGORY:
					return MaeAudioVideoCategoryItemStyle;
				case UVItemViewModel.ItemTemplateType.MAE_MAIN_CATEGORY:
					return MaeMainCategoryItemStyle;
				case UVItemViewModel.ItemTemplateType.MAE_CATEGORY:
					return MaeCategoryItemStyle;
				case UVItemViewModel.ItemTemplateType.SEPARATOR:
					return ListSeparatorStyle;
				default:
					return NormalItemStyle;
			}
		}
	}
}
