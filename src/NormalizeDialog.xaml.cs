/*
 * Sorts the given paths into MP3 files to normalize and skipped files, then normalizes the MP3
 * files one by one on a background task as soon as the dialog is built. Progress and state go to a
 * bindable DataModel that serves as the DataContext. The background loop and the UI thread share
 * the volatile cancelThread flag and the model's flags. Cancelling is cooperative: it takes effect
 * between files. Restarting and closing are allowed only after IsThreadFinished becomes true.
 */
using ManagedConfig;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using static TormeraComponents.TormeraKernelBase;

namespace CytaRo
{
    /// <summary>
    /// Interaktionslogik für NormalizeDialog.xaml
    /// </summary>
    public partial class NormalizeDialog : WPFDialog
    {
        /// <summary>
        /// Written by the UI thread and read by the background loop; volatile so each pass of the
        /// loop sees the latest value.
        /// </summary>
        private volatile bool cancelThread = false;
        public static void NormalizeFiles(IEnumerable<string> files)
        {
            // ShowDialog is modal, so this call returns only when the dialog closes.
            new NormalizeDialog(files).ShowDialog();
        }

        private List<string> normalizableFiles = new List<string>();

        public DataModel dataModel = new DataModel();


        public NormalizeDialog(IEnumerable<string> files)
        {
            InitializeComponent();

            GUIUtils.SetWindowOwner_MainWnd(this);

            List<string> skippedFiles = new List<string>();
            foreach (var file in files)
            {
                // ToLower makes the test case-insensitive, so "Song.MP3" counts. Any other path
                // goes to the skipped list, including one with no extension.
                if (file.ToLower().EndsWith(".mp3"))
                {
                    normalizableFiles.Add(file);
                }
                else
                {
                    skippedFiles.Add(file);
                }
            }
            dataModel.NormalizableFilesCount = normalizableFiles.Count;
            dataModel.SkippedItemsList = skippedFiles;
            dataModel.SkippedFilesCount = skippedFiles.Count;

            // setNormalizationVolume formats the configured dB value to one decimal in the current
            // culture, e.g. 3.46 becomes "3.5".
            dataModel.setNormalizationVolume(FinalizeConfig.Instance.NormalizeDb);

            DataContext = dataModel;

            // Work starts during construction, before ShowDialog displays the window.
            doNormalize();
        }

        private void doNormalize()
        {
            // Resets the flags and the counter so a restart begins again at zero progress.
            cancelThread = false;
            dataModel.IsThreadFinished = false;
            dataModel.IsCancelling = false;
            dataModel.NormalizedFilesCount = 0;


            Task.Run(() =>
            {
                try
                {
                    runThread();
                }
                finally
                {
                    // Runs even if normalizeFile throws, so the dialog can still close after a
                    // failed run.
                    dataModel.IsCancelling = false;
                    dataModel.IsThreadFinished = true;
                }
            });
        }
        private void runThread()
        {
            foreach (string file in normalizableFiles)
            {
                // A file missing at this point is not processed but still counts toward progress,
                // so the counter reaches NormalizableFilesCount.
                if (File.Exists(file))
                { Features.normalizeFile(file); }

                dataModel.NormalizedFilesCount += 1;

                // Checked only after a file is handled, so the current file always completes
                // before the loop stops.
                if (cancelThread)
                {
                    dataModel.IsCancelling = false;
                    break;
                }
            }
            dataModel.IsThreadFinished = true;
        }


        public class DataModel : ManagedInterfaces.BindableObject
        {
            private int normalizedFilesCount = 0;

            private bool showSkippedItemsList = false;

            private bool isFinished = false;
            private bool isCancelling = false;

            public int NormalizedFilesCount
            {
                get => normalizedFilesCount;
                set => SetAndNotify(ref normalizedFilesCount, value);
            }

            public int NormalizableFilesCount { get; set; } = 6;
            public int SkippedFilesCount { get; set; } = 0;

            private string normalizationVolume = "0.0";
            public string NormalizationVolume
            {
                get => normalizationVolume;
                set => SetAndNotify(ref normalizationVolume, value);
            }
            public void setNormalizationVolume(double volume)
            {
                NormalizationVolume = volume.ToString("F1");
            }

            public List<string> SkippedItemsList { get; set; } = null;

            public bool ShowSkippedItemsList
            {
                get => showSkippedItemsList;
                set => SetAndNotify(ref showSkippedItemsList, value);
            }


            public bool IsThreadFinished
            {
                get => isFinished;
                set => SetAndNotify(ref isFinished, value);
            }
            public bool IsCancelling
            {
                get => isCancelling;
                set => SetAndNotify(ref isCancelling, value);
            }
        }


        private void toggleSkippedFilesList_Click(object sender, RoutedEventArgs e)
        {
            dataModel.ShowSkippedItemsList = !dataModel.ShowSkippedItemsList;
        }
        private void restartButton_Click(object sender, RoutedEventArgs e)
        {
            // Ignored while a run is active, so two tasks never walk the list or update the
            // counters at the same time.
            if (!dataModel.IsThreadFinished)
                return;

            doNormalize();
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancel();
        }

        protected override void OnCancel()
        {
            // While a run is active, the first cancel only requests a stop. A cancel after the run
            // has finished closes the window.
            if (dataModel.IsThreadFinished)
            {
                this.Close();
                return;
            }

            stopNormalizationThread();
        }

        private void changeNormalizationVolume_Click(object sender, RoutedEventArgs e)
        {
            TormeraOptionsDialogHelper.openOptionsDialogPage(TormeraComponents.OptionsPageTypes.Finalizing);
            // Reads the configuration again after openOptionsDialogPage returns, so the label
            // shows any value changed there.
            dataModel.setNormalizationVolume(FinalizeConfig.Instance.NormalizeDb);
        }
        
        private void stopNormalizationThread()
        {
            cancelThread = true;
            dataModel.IsCancelling = true;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            stopNormalizationThread();

            // Closing during a run requests cancellation but keeps the window open. A later close
            // succeeds once the task sets IsThreadFinished.
            if (!dataModel.IsThreadFinished)
            {
                e.Cancel = true;
            }
        }
    }
}
