using System.Windows;
using BelsaTra.RSControls;
using TormeraComponents;

namespace CytaRo
{
	/// <summary>
	/// Account dialog for a user who is not logged in (or only temporarily): it offers the kernel's
	/// logins and closes once one succeeds.
	/// </summary>
	public partial class LoginDialogWhenNotLoggedIn : WPFWindow
	{
		readonly ITormeraLogin tormeraLogin;

		LoginDialogWhenNotLoggedIn(ITormeraLogin tormeraLogin)
		{
			this.tormeraLogin = tormeraLogin;
			InitializeComponent();
		}

		public static void ShowLoginDialog(ITormeraLogin tormeraLogin)
		{
			ShowLoginDialog(Application.Current.MainWindow, tormeraLogin);
		}

		/// <summary>The options window's account page shows the dialog over itself.</summary>
		public static void ShowLoginDialog(Window owner, ITormeraLogin tormeraLogin)
		{
			var dialog = new LoginDialogWhenNotLoggedIn(tormeraLogin) { Owner = owner };
			dialog.ShowDialog();
		}

		private void buttonLoginWithFacebook_Click(object sender, RoutedEventArgs e)
		{
			if (tormeraLogin.tryLoginWithFacebook(Title, this))
			{
				DialogResult = true;
			}
		}
	}
}
