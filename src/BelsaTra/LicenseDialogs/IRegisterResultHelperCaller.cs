/*
 * Contract for reading a license string and host window, and for setting a product name.
 */
using System.Windows;

namespace BelsaTra.LicenseDialogs
{
	public interface IRegisterResultHelperCaller
	{
		string License { get; }
		void setProductName(string productName);
		Window Wnd { get;}
	};
}
