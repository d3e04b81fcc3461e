/*
 * Variant of MoSimpleListCtrl that supplies the view model's RichItems as its items.
 */
namespace CytaRo
{
	class MoRichListCtrl : MoSimpleListCtrl
	{
		public override MOP.UVItemListViewModel getItems()
		{
			return viewModel.RichItems;
		}
	}
}
