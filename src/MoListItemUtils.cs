/*
 * Static helpers for the style and template selectors. They read an item's template type or kind
 * flags and accept objects that are not UVItemViewModel.
 */
using System.Windows;
using System.Windows.Controls;

using MOP;
using SolneTor;

namespace CytaRo
{
	public class MoListItemUtils
	{
		#region Styles and DataTemplates
		public static UVItemViewModel.ItemTemplateType getItemTemplateType(object item)
		{
			UVItemViewModel ivm = item as UVItemViewModel;
			// Non-view-model items, null included, count as NORMAL for template choice. Yet
			// isNormalItem returns false for the same items.
			if (null == ivm) return UVItemViewModel.ItemTemplateType.NORMAL;

			return ivm.ItemTemplate;
		}

		public static bool isNormalItem(object item)
		{
			UVItemViewModel ivm = item as UVItemViewModel;
			if (null == ivm) return false;

			return ivm.IsNormalItem;
		}

		public static bool isHeaderItem(object item)
		{
			UVItemViewModel ivm = item as UVItemViewModel;
			if (null == ivm) return false;

			return ivm.IsHeaderItem;
		}

		public static bool isImageItem(object item)
		{
			UVItemViewModel ivm = item as UVItemViewModel;
			if (null == ivm) return false;

			return ivm.IsImageItem;
		}
		#endregion
	}
}
