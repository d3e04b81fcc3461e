/*
 * Modal, always-on-top prompt about an item's recording frame rate, bound directly to that item.
 * Each button logs a save-video incident with the item's web id and session id, then closes the
 * dialog with true or false. The design data class supplies fixed frame-rate strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ManagedInterfaces;
using BelsaTra.RSControls;
using CaptureCore;
using Capture;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for ChangeRecordingFrameRateDialog.xaml
	/// </summary>
	public partial class ChangeRecordingFrameRateDialog : WPFWindow
	{
        private CaptureCore.ICaptureCoreItem _item;
		public ChangeRecordingFrameRateDialog(CaptureCore.ICaptureCoreItem item)
		{
			InitializeComponent();
			Topmost = true; // always on top

            _item = item;
            DataContext = item;
		}

		private void okButton_Click(object sender, RoutedEventArgs e)
		{
            string sessionId = _item?.SessionId;
            // With a null item, the incident is logged with id -1 and a null session id.
            int metaWebId = _item != null ? _item.MetaWebId : -1;
            TormeraComponents.UserDataEvents.SaveVideo_Incident(TormeraComponents.UserDataEvents.SaveVideoIncidentType.TrackSaved_AfterChangingFrameRate, metaWebId, sessionId);

			this.DialogResult = true;
		}
        private void continueButton_Click(object sender, RoutedEventArgs e)
        {

            string sessionId = _item?.SessionId;
            int metaWebId = _item != null ? _item.MetaWebId : -1;
            TormeraComponents.UserDataEvents.SaveVideo_Incident(TormeraComponents.UserDataEvents.SaveVideoIncidentType.TrackSaved_WithoutChangingFrameRate, metaWebId, sessionId);

            // Like the incident type logged above, a false result marks the continue choice, and
            // setting it also closes the window.
            this.DialogResult = false;
        }
	}


	/// <summary>
	/// Design support for DataContext
	/// </summary>
	public class ChangeRecordingFrameRateDialog_DesignDataModel : BindableObject
	{
		public String ItemFrameRate
		{
			get { return "29.97"; }
		}
		public String OptionsFrameRate
		{
			get { return "25"; }
		}
	}
}
