/*
 * Shows a modal about window whose bindings read from a new AboutData set as its data context;
 * code outside the class opens it through showAbout, since the constructor is private. Hyperlink
 * clicks start their target address as a process, and any exception from that is swallowed.
 */
using System.Windows;
using System.Diagnostics;
using BelsaTra.RSControls;
using System.Windows.Documents;


namespace CytaRo
{
	/// <summary>
	/// Interaction logic for AboutBox.xaml
	/// </summary>
	public partial class AboutBox : WPFWindow
	{
		private AboutBox()
		{
			// The owner is set only when a main window exists, so the dialog can also be built
			// before one is available.
			if (Application.Current != null && Application.Current.MainWindow != null)
			{
				this.Owner = Application.Current.MainWindow;
			}

			InitializeComponent();

			AboutData aboutData = new AboutData();

			this.DataContext = aboutData;
		}

		private void buttonClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		public static void showAbout()
		{
			AboutBox aboutBox = new AboutBox();

			aboutBox.ShowDialog();
		}

		private void Hyperlink_Click(object sender, RoutedEventArgs e)
		{
			Hyperlink hyperlink = sender as Hyperlink;

			if (hyperlink != null)
			{
				try
				{
					Process.Start(hyperlink.NavigateUri.ToString());
				}
				catch (System.Exception)
				{
				}
			}
		}
	}
}
