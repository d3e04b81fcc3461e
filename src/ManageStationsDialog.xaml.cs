/*
 * Dialog for editing a caller-supplied WishesStationsQualityInfos object, which also serves as its
 * DataContext. OK checks the settings first and only then closes with a true result; Cancel closes
 * with false.
 */
using TormeraComponents;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for ManageStationsDialog.xaml
	/// </summary>
	public partial class ManageStationsDialog : BelsaTra.RSControls.WPFWindow
	{
		private WishesStationsQualityInfos dataModel = new WishesStationsQualityInfos();

		public ManageStationsDialog(WishesStationsQualityInfos data, Window owner)
		{
			Owner = owner;
			InitializeComponent();
			// The field is replaced by the caller's object, so the checks in buttonOK_Click read
			// the same instance the bindings edit.
			DataContext = dataModel = data;
		}

		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			if (dataModel.allFormatsAreDisabled())
			{
				MessageBox.Show(BelsaTra.Utils.GUIUtils.GetStringResource("IDS_WARNING_INVALID_SETTINGS_RADIO_WISHHUNTING"), Title, MessageBoxButton.OK);
				// Returning without setting DialogResult keeps the dialog open for correction.
				return;
			}

			if (!dataModel.EnableMP3WishHunting)
			{
				// Answering No keeps the dialog open; Yes falls through and accepts.
				if (MessageBoxResult.No == MessageBox.Show(BelsaTra.Utils.GUIUtils.GetStringResource("Warning_RestrictiveSettings", Resources), Title, MessageBoxButton.YesNo))
					return;
			}

			DialogResult = true;
		}
	}
}
