/*
 * Code-behind for the simple audio capture tab: SetDataModel stores the audio data model, builds a
 * REGULAR-mode source view model, gives it to the single source tab and binds the problems grid to
 * it. Handlers stop a started session, apply a pending update, or send feedback.
 */
using System.Windows;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using Capture;
using BelsaTra.BaseServices.DebugUtils;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for TabCaptureAudioSimpleView.xaml
    /// </summary>
    public partial class TabCaptureAudioSimpleView : UserControlEx
    {
        #region data members

        ICaptureAudioDataModel audioDataModel = null;

        #endregion

        #region Constructor

        public TabCaptureAudioSimpleView()
        {
            using (new ScopedTraceNETSafe("TabCaptureAudioSimpleView.InitializeComponent", this)) { using (new ScopedTraceNETSafe("InitializeComponent", this)) { InitializeComponent(); } }
        }

        #endregion

        public void SetDataModel(ICaptureDataModel model)
        {
            audioDataModel = model.AudioDataModel;

            // The view model is local, and only the tab and the grid's DataContext keep it alive.
            var chooseSourceViewModel = new ChooseAudioSourceViewModel(model.AudioDataModel, model.DomainRecognizer, SitesFactoryWorkingMode.REGULAR); 

            // only one tab here --> TabChooseSource
            tabChooseSource.SetDataModel(model, chooseSourceViewModel);

            this.DataContext = audioDataModel;
            hasProblemsGridArea.DataContext = chooseSourceViewModel;
        }

        #region - Events handlers -

        private void buttonStopAudioSession_Click(object sender, RoutedEventArgs e)
        {
            CaptureSession session = audioDataModel.ActiveSession;
            // Only the session is stopped here; no download queue is involved in this view.
            if ((session != null) && session.IsStarted)
            {
                session.stopCaptureSession();
            }
        }

        private void RestartTormera_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (audioDataModel.CbUpdate != null)
                audioDataModel.CbUpdate.Apply();
        }

        private void linkReportProblem_Click(object sender, RoutedEventArgs e)
        {
            // This is the only handler that checks for null, so a click before SetDataModel does
            // nothing.
            if (audioDataModel != null)
            {
                audioDataModel.giveFeedback();
            }
        }

        #endregion
    }      //...class TabCaptureAudioSimpleView
} //...namespace CytaRo
