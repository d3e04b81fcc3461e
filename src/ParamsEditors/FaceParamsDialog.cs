/*
 * Modal dialog for editing the settings held by a ParamsEditorBs, with the editor's view model as
 * its data context. OK saves the settings, and any close reloads them, so edits that were not
 * saved are dropped.
 */
using ImproveFiles.UpscaleVideo;
using ImproveFiles.VideoImprover;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;

namespace CytaRo.ParamsEditors
{
    /// <summary>
    /// Interaction logic for FaceParamsDialog.xaml
    /// </summary>
    public partial class FaceParamsDialog : WPFDialog
    {
        readonly ParamsEditorBs Bs;

        FaceParamsDialog(ParamsEditorBs bs)
        {
            Bs = bs;
            // Set before InitializeComponent, so the XAML's bindings find the view model as soon
            // as they are created.
            DataContext = bs.Vm;

            InitializeComponent();
            GUIUtils.SetWindowOwner_MainWnd(this);
        }

        protected override void OnOk()
        {
            Bs.SaveSettings();

            base.OnOk();
        }

        protected override void OnClosed(EventArgs e)
        {
            Bs.LoadSettings();
            base.OnClosed(e);
        }

        public static void OpenDialog(ParamsEditorBs bs)
        {
            FaceParamsDialog dlg = new FaceParamsDialog(bs);
            dlg.ShowDialog();
        }
    }
}
