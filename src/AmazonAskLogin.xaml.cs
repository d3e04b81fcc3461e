/*
 * Code-behind for a login prompt window built on a custom icon window base. The constructor loads
 * the XAML-defined layout and its buttons.
 */
using System.Windows;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for AmazonAskLogin.xaml
	/// </summary>
	public partial class AmazonAskLogin : BelsaTra.RSControls.TormeraIconWindow
	{
		public AmazonAskLogin()
		{
			this.InitializeComponent();
		}

		private void btnLogin_Click(object sender, RoutedEventArgs e)
		{

		}

		private void btnCreateAccount_Click(object sender, RoutedEventArgs e)
		{

		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{

		}
	}
}
