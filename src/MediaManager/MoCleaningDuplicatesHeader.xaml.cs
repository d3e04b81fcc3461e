/*
 * A header control whose end button switches off music duplicate clean-up by clearing the shared
 * IsCleaningUpDuplicates flag.
 */
using CytaRo;

using MediaManager.ViewModel;

using System.Windows.Controls;

namespace CytaRo.MediaManager;

/// <summary>
/// Interaction logic for MoCleaningDuplicatesHeader.xaml
/// </summary>
public partial class MoCleaningDuplicatesHeader : UserControl
{
	public MoCleaningDuplicatesHeader()
	{
		InitializeComponent();
	}

	private void ButtonEnd_Click(object sender, System.Windows.RoutedEventArgs e)
	{
		DuplicatesConfig.MusicDuplicates.IsCleaningUpDuplicates = false;
	}
}
