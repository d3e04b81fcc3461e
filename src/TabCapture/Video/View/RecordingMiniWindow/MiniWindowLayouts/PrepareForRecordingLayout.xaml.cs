/*
 * Code-behind for the view shown before recording starts. It stores its
 * SaveVideosSessionMiniWindowViewModel from the first matching DataContext, and its two hyperlink
 * handlers cast that view model's active session to CaptureSession. One handler opens the
 * session's site URL through the shell. The other reports a DEV_CUSTOMER_SILENCE incident with the
 * session Id. Both handlers read baseViewModel, so they need Init to have run first.
 */
using TormeraComponents;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using Capture;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow.MiniWindowLayouts
{
    /// <summary>
    /// Interaction logic for PrepareForRecordingLayout.xaml
    /// </summary>
    public partial class PrepareForRecordingLayout : UserControl
    {
        //============Members==============//
        private SaveVideosSessionMiniWindowViewModel baseViewModel;

        //============Ctor==============//
        public PrepareForRecordingLayout()
        {
            InitializeComponent();

            DataContextChanged += Control_DataContextChanged;
        }

        //============Event Handlers==============//
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null) { Init(DataContext as SaveVideosSessionMiniWindowViewModel); }
        }

        //============Init==============//
        private void Init(SaveVideosSessionMiniWindowViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                // After this, DataContext changes no longer reach the control, so the stored view
                // model stays fixed.
                DataContextChanged -= Control_DataContextChanged;
                this.baseViewModel = baseViewModel;
            }
        }

        //============Event Handlers==============//
        private void OpenSourceInDefaultBrowser_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty SiteUrl skips the launch.
            if (!(string.IsNullOrEmpty(((CaptureSession)baseViewModel.ActiveVideoSession).CurrentSessionInfo.SiteUrl)))
            {
                try
                {
                    // Any exception from Process.Start is caught and dropped, so a failed launch
                    // has no visible effect.
                    System.Diagnostics.Process.Start(((CaptureSession)baseViewModel.ActiveVideoSession).CurrentSessionInfo.SiteUrl);
                }
                catch { }
            }
        }

        private void CaptureSession_WhatIfDetectionFails_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.DEV_CUSTOMER_SILENCE, -1, ((CaptureSession)baseViewModel.ActiveVideoSession).Id, default(Dictionary<string, string>));
        }
    }

}
