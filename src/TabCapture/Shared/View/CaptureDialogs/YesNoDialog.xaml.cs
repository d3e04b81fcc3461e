/*
 * Shows a modal yes/no dialog and records in YesOptionClicked whether the OK side closed it. The
 * constructor sets the title, message and description, collapsing each empty text block, and
 * optionally shows a hyperlink. Button captions come from the arguments, or from string resources
 * when an argument is null or empty. A link click opens its URI through the browsing helper.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using TormeraComponents.Utils;
using CytaRo.TabCapture.Shared.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.View.CaptureDialogs
{
	public partial class YesNoDialog : WPFDialog
	{
		private const double MaxWidthForNarrowWindow = 384;

		public bool YesOptionClicked
		{
			get;
			private set;
		}

		public YesNoDialog(string title, string message, string description, HyperlinkDialogInfos hyperlinkDialogInfos, bool narrowWindow,
			string yesOptionButtonText = null, string noOptionButtonText = null)
		{
			InitializeComponent();

			Title = title;
			messageTextBlock.Text = message;
			messageTextBlock.Visibility = String.IsNullOrEmpty(message) ? Visibility.Collapsed : Visibility.Visible;
			descriptionTextBlock.Text = description;
			descriptionTextBlock.Visibility = String.IsNullOrEmpty(description) ? Visibility.Collapsed : Visibility.Visible;
			SetHyperlink(hyperlinkDialogInfos);
			// A null or empty caption falls back to a resource string; the no button falls back to
			// IDS_Cancel.
			OkContent = String.IsNullOrEmpty(yesOptionButtonText) ? GUIUtils.GetStringResource("IDS_Yes") : yesOptionButtonText;
			CancelContent = String.IsNullOrEmpty(noOptionButtonText) ? GUIUtils.GetStringResource("IDS_Cancel") : noOptionButtonText;
			MaxWidth = narrowWindow ? MaxWidthForNarrowWindow : MaxWidth; //small with -> smaller dialog
		}

		private void SetHyperlink(HyperlinkDialogInfos hyperlinkDialogInfos)
		{
			// With null infos the hyperlink container keeps its markup visibility; new Uri throws
			// UriFormatException when HyperlinkURL is not an absolute URI.
			if (hyperlinkDialogInfos != null)
			{
				hyperlink.NavigateUri = new Uri(hyperlinkDialogInfos.HyperlinkURL);
				hyperlinkTextBlock.Text = hyperlinkDialogInfos.HyperlinkText;
				hyperlinkContainer.Visibility = Visibility.Visible;
			}
		}

		protected override void OnOk()
		{
			YesOptionClicked = true;
			base.OnOk();
		}

		protected override void OnCancel()
		{
			YesOptionClicked = false;
			base.OnCancel();
		}

		private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			BrowsingHelper.openUrl(e.Uri.AbsoluteUri, false);
			e.Handled = true;
		}
	}
}
