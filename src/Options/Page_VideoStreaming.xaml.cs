/*
 * Code-behind for the video streaming options page that forwards UI events to its
 * Page_VideoStreamingVm, taken from DataContext. It relays the framerate radio buttons to the
 * auto-mode command and adds a language picked in the add-language popup.
 */
using CytaRo.EncodingProfiles;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.Options
{
	/// <summary>
	/// Interaction logic for Page_VideoStreaming.xaml
	/// </summary>
	public partial class Page_VideoStreaming
	{
		public Page_VideoStreaming()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null when the DataContext is not a Page_VideoStreamingVm; the handlers below dereference
		/// it without a check.
		/// </summary>
		private Page_VideoStreamingVm Vm => DataContext as Page_VideoStreamingVm;

		private void Framerates_Auto_CheckedUnchecked(object sender, RoutedEventArgs e)
		{
			Vm.SetIsRecordingFramerateAutoCommand.Execute(true);
		}

		private void Framerates_NotAuto_CheckedUnchecked(object sender, RoutedEventArgs e)
		{
			Vm.SetIsRecordingFramerateAutoCommand.Execute(false);
		}

		/// <summary>
		/// Only items whose DataContext is a CultureInfo react. The popup is closed first, then the
		/// culture is added to the view model's preferred languages.
		/// </summary>
		private void WPFListBoxItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (((sender as FrameworkElement)?.DataContext is System.Globalization.CultureInfo cultureInfo))
			{
				AddLanguagePopup.IsOpen = false;
				Vm.AddLanguage(cultureInfo);
			}
		}
	}
}
