/*
 * Shows a modal okay/cancel dialog and records in OkayOptionClicked which button closed it. The
 * constructor fills the title and text blocks, reveals each text block only when its string is
 * non-empty, optionally narrows the window and picks an owner window.
 */
using System;
using CytaRo.TabCapture.Shared.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.TabCapture.Shared.View.CaptureDialogs
{
    public partial class OkayCancelDialog : WPFDialog
    {
        private const double MaxWidthForNarrowWindow = 384;

        public bool OkayOptionClicked
        {
            get;
            private set;
        }

        public OkayCancelDialog(string title, string message, string description, bool narrowWindow, Window parentWindow)
        {
            InitializeComponent();

            Title = title;
            if (!String.IsNullOrEmpty(message))
            {
                messageTextBlock.Text = message;
                messageTextBlock.Visibility = Visibility.Visible;
            }
            if (!String.IsNullOrEmpty(description))
            {
                descriptionTextBlock.Text = description;
                descriptionTextBlock.Visibility = Visibility.Visible;
            }
            // When narrowWindow is set the width is capped at 384; otherwise the existing MaxWidth
            // is kept.
            MaxWidth = narrowWindow ? MaxWidthForNarrowWindow : MaxWidth; //small with -> smaller dialog
            // Falls back to the application's main window when the parent is null or not yet
            // loaded.
            Owner = parentWindow != null && parentWindow.IsLoaded ? parentWindow : Application.Current.MainWindow;
        }

        protected override void OnOk()
        {
            OkayOptionClicked = true;
            base.OnOk();
        }

        protected override void OnCancel()
        {
            OkayOptionClicked = false;
            base.OnCancel();
        }

    }
}
