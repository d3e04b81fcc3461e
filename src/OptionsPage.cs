using System.Collections.Generic;
using System.Windows;
using BelsaTra.Utils;
using TormeraComponents;

namespace CytaRo
{
	/// <summary>
	/// One category of the options dialog (OptionsDialog.xaml.cs): the native pages hosted under it
	/// and the element that shows them.
	/// </summary>
	public class OptionsPage
	{
		private readonly List<IOptionsPage> mfcPages = new List<IOptionsPage>();

		public OptionsPage(EOptionsPages pageType)
		{
			PageType = pageType;
		}

		public EOptionsPages PageType { get; }

		public FrameworkElement Gui { get; set; }

		public bool IsActive { get; set; }

		public void addMfcPage(IOptionsPage page)
		{
			mfcPages.Add(page);
		}

		/// <summary>True, with the first page's message, when one of the hosted pages refuses to close.</summary>
		public bool pagesCannotBeClosed(out string errMsg)
		{
			foreach (var page in mfcPages)
			{
				if (page.cannotBeClosed(out errMsg))
					return true;
			}
			errMsg = null;
			return false;
		}

		public void refreshPages()
		{
			foreach (var page in mfcPages)
				page.refresh();
		}
	}
}
