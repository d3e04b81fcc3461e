using System.Windows;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using TormeraComponents;

namespace CytaRo
{
	/// <summary>
	/// Account dialog for a logged-in user: it tells that the user is logged in (the account itself
	/// is the kernel's login service).
	/// </summary>
	public partial class LoginDialogWhenLoggedIn : WPFWindow
	{
		public LoginDialogWhenLoggedIn(Window owner, ITormeraLogin tormeraLogin)
		{
			InitializeComponent();
			Owner = owner;
			textLoggedIn.Text = GUIUtils.GetStringResource("IDS_ACCOUNT_LOGGED_IN");
		}
	}
}
