/*
 * Builds a dialog window from a caption, a main instruction, a description, an optional link text
 * or link URL, and the texts of two buttons. It reports the user's choice through DialogResult:
 * true for OK, false for close. The first constructor only unpacks a texts object into the second
 * one.
 */
using System;
using System.Windows;
using BelsaTra.Utils;
using BelsaTra.RSControls;

namespace CytaRo
{
	/// <summary>
	/// Interaktionslogik für PreBuyNow.xaml
	/// </summary>
	public partial class PreBuyNow : WPFWindow
	{
        /// <summary>
        /// Holds the URL passed to the constructor.
        /// </summary>
        private string hyperLink = null;

        public PreBuyNow(Dialog_API.PreBuyNowFeatureTexts featureTexts)
            : this(featureTexts.Caption, featureTexts.MainInstruction, featureTexts.Description, featureTexts.LinkText, featureTexts.UrlHyperlink, featureTexts.TextButtonOK, featureTexts.TextButtonCancel)
        {
        }

        public PreBuyNow(string caption, string mainInstruction, string description, string linkText, string urlHyperlink, string textButtonOK, string textButtonCancel)
        {
            InitializeComponent();
            // The owner is set only when an application with a main window exists, so the dialog
            // can still be built without one.
            if (Application.Current != null && Application.Current.MainWindow != null) this.Owner = Application.Current.MainWindow;

            this.hyperLink = urlHyperlink;

            this.Title = caption;
            this.txtMainInstruction.Text = mainInstruction;
            this.txtDescription.Text = description;

            // Without a URL the link container is collapsed and the link text, if any, is shown as
            // plain text; with a URL the plain text is collapsed and the link text goes into the
            // link.
            if (String.IsNullOrEmpty(urlHyperlink))
            {
                this.hypLinkContainer.Visibility = Visibility.Collapsed;
                if(String.IsNullOrEmpty(linkText))
                {
                    this.txtLinkAsText.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.txtLinkAsText.Text = linkText;
                }

            }
            else
            {
                this.txtLinkAsText.Visibility = Visibility.Collapsed;
                this.txtLinkAsLink.Text = linkText;
            }

            this.btnOK.Content = textButtonOK;
            this.btnClose.Content = textButtonCancel;

            this.Loaded += new RoutedEventHandler(PreBuyNow_Loaded);
        }

        private void PreBuyNow_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued on the dispatcher, so Topmost is cleared after the Loaded handling has
            // finished rather than during it.
            UIDispatcher.BeginInvoke(() => { this.Topmost = false; });
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog, and that call returns
            // the value.
            this.DialogResult = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void hyperlink_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
