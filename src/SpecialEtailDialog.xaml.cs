/*
 * Shows a modal activation dialog that asks for a name and an e-mail address and writes both,
 * trimmed, to the shared configuration when OK is pressed. showDialog returns whether OK closed
 * the dialog. On any other close it queues a close of the main window at application-idle
 * priority, which runs after the dialog is gone. After each text change in either field, OK is
 * enabled only if both fields hold non-blank text. English texts are set in code when the
 * configured language is "en".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ManagedConfig;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
	/// <summary>
	/// SpecialEtailDialog.xaml 的交互逻辑
	/// </summary>
    public partial class SpecialEtailDialog : WPFWindow
	{
	    /// <summary>
	    /// Only OkBtn_Click sets this, just before it closes the dialog, so Exit or the title-bar
	    /// close leave it false.
	    /// </summary>
	    private bool isClosingWithOk = false;
		public static bool showDialog()
		{
			SpecialEtailDialog dlg = new SpecialEtailDialog();
			GUIUtils.SetWindowOwner_MainWnd(dlg);
			dlg.ShowDialog();
			if (!dlg.isClosingWithOk)
			{
                UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                {
                    TormeraComponents.MainWndCommands.Instance.Close();
                }));
	        }

            return dlg.isClosingWithOk;
		}
		public SpecialEtailDialog()
		{
			InitializeComponent();
            if (CommonConfig.Instance.Language == "en")
            {
                Title = "Product activation";
                textBlockDescription.Text = "Please enter name and e-mail address to activate Tormera.";
                infoTextName.GrayedText = "First name Last name";
                textBlockBottomLine.Text = "After this step, Tormera can be used directly as a full version.";
            } 
            infoTextName.TextBoxNormal.TextChanged += textChanged;
	        infoTextMail.TextBoxNormal.TextChanged += textChanged;
		}

		private void OkBtn_Click(object sender, RoutedEventArgs e)
		{
			CommonConfig.Instance.EtailName = infoTextName.NormalText.Trim();
			CommonConfig.Instance.EtailEmail = infoTextMail.NormalText.Trim();

		    isClosingWithOk = true;
			Close();
		}

		private void textChanged(object sender, TextChangedEventArgs textChangedEventArgs)
		{
			buttonOk.IsEnabled = !String.IsNullOrWhiteSpace(infoTextName.NormalText.Trim())
				&& !String.IsNullOrWhiteSpace(infoTextMail.NormalText.Trim());
		}

		private void Exit_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
