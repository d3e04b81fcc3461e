/*
 * Wires the audio cutter's buttons, drags and chart to a business-logic object that plays the file
 * and to a data model holding cut, fading and playback positions in seconds. DataModel has to be
 * assigned before the control loads, because the Loaded handler calls DataModel.Reset. The two
 * drag handles share lastMousePosition and lastX. MouseDown stores the start, MouseMove adds the
 * pixel delta (converted to seconds) to the start value, and the shared MouseUp clears both.
 * Playback position events move the chart's visible range and crosshair on the UI thread.
 */
using TormeraComponents.AudioCutter;
using Help;
using BelsaTra.RSControls;
using BelsaTra.RSControls.Chart;
using BelsaTra.Utils;
using System;
using System.Threading.Tasks;
using System.Windows;
using TormeraComponents.FileEditor.Audio;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.AudioCutter
{
    /// <summary>
    /// Interaction logic for AudioCutterUserControl.xaml
    /// </summary>
    public partial class AudioCutterUserControl : UserControl
    {
        /// <summary>
        /// Created with the control and never replaced; the constructor subscribes to its playback
        /// events for the control's whole lifetime.
        /// </summary>
        AudioCutterBusinessLogic businessLogic = new AudioCutterBusinessLogic();

        /// <summary>
        /// Pointer X in buttonsCanvas pixels when a drag started; null when no drag is active,
        /// which makes both MouseMove handlers do nothing.
        /// </summary>
        double? lastMousePosition = null;
        double? lastX = null; // fading position at the begining of the current MouseDown-MouseMove-MouseUp sequence, in seconds
        /// <summary>
        /// True only while the dispatched playback callback moves the chart, so position events
        /// that arrive during that time are dropped rather than queued again.
        /// </summary>
        bool updatingPosition = false;

        public AudioCutterUserControl()
        {
            InitializeComponent();
            businessLogic.PlaybackPositionChanged += BusinessLogic_PlaybackPositionChanged;
        }

        public AudioCutterBusinessLogic BusinessLogic => businessLogic;

        /// <summary>
        /// The edit state of the single-file view's audio tab (cuts, part export).
        /// </summary>
        public AudioCutterVm Vm { get; } = new AudioCutterVm();

        SolneTor.ItemDisplayData itemDisplayData;

        /// <summary>
        /// The item whose file the audio tab edits. A new item stops playback of the previous one
        /// and is handed to Vm.
        /// </summary>
        public SolneTor.ItemDisplayData ItemDisplayData
        {
            get => itemDisplayData;
            set
            {
                businessLogic.Stop();
                itemDisplayData = value;
                Vm.Initialize(value);
            }
        }

        /// <summary>
        /// Saves the edits of the audio tab (the single-file view's "Yes" when leaving it).
        /// </summary>
        public async Task OnSave()
        {
            // Playback is stopped synchronously before Vm.Save starts, so the save doesn't run
            // while the file is playing.
            businessLogic.Stop();
            await Vm.Save();
        }

        /// <summary>
        /// Drops the unsaved edits of the audio tab.
        /// </summary>
        public void OnCancel()
        {
            businessLogic.Stop();
            Vm.Cancel();
        }

        public AudioCutterDataModel DataModel
        {
            get => DataContext as AudioCutterDataModel;
            set
            {
                // The same model becomes both the binding source and the business logic's model.
                // The getter reads it back from DataContext, so a DataContext of another type
                // makes DataModel null.
                DataContext = businessLogic.DataModel = value;
            }
        }

        /// <summary>
        /// async void because it is an event handler. The order matters: data is loaded before the
        /// model is reset and the chart is fitted vertically with a 0.2 margin.
        /// </summary>
        async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            await businessLogic.LoadData();

            // fixing a XAML issue
            chart.SetCrosshair(Wave, 1, Orientations.Vertical); 

            DataModel.Reset();
            chart.Fit(Orientations.Vertical, new Thickness(0.2));
        }

        /// <summary>
        /// Captures the mouse so MouseMove and MouseUp keep reaching this handle when the pointer
        /// leaves it.
        /// </summary>
        void FadingLengthButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var canvas = buttonsCanvas;
            lastMousePosition = e.GetPosition(canvas).X;
            lastX = DataModel.FadingPosition;
            (sender as UIElement).CaptureMouse();
            e.Handled = true;
        }

        void FadingLengthButton_MouseMove(object sender, MouseEventArgs e)
        {
            // user control is in a canvas and can "draw" outside.
            if (lastMousePosition.HasValue && lastX.HasValue)
            {
                var canvas = buttonsCanvas;
                var diff = e.GetPosition(canvas).X - lastMousePosition.Value;
                // The new position is the drag's start value plus the whole pixel offset since
                // MouseDown, converted at the current zoom and canvas width. It is not accumulated
                // per move, so repeated moves don't add rounding drift.
                DataModel.FadingPosition = lastX.Value + ValueToPixelConverter.WidthPixelToValue(diff, chart.ZoomLevel, canvas.ActualWidth);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same drag start as the fading handle, but it records the cut position.
        /// </summary>
        void CutButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var canvas = buttonsCanvas;
            lastMousePosition = e.GetPosition(canvas).X;
            lastX = DataModel.CutPosition;
            (sender as UIElement).CaptureMouse();
            e.Handled = true;
        }

        void CutButton_MouseMove(object sender, MouseEventArgs e)
        {
            // user control is in a canvas and can "draw" outside.
            if (lastMousePosition.HasValue && lastX.HasValue)
            {
                var canvas = buttonsCanvas;
                var diff = e.GetPosition(canvas).X - lastMousePosition.Value;
                DataModel.CutPosition = lastX.Value + ValueToPixelConverter.WidthPixelToValue(diff, chart.ZoomLevel, canvas.ActualWidth);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shared by both handles. Clearing the drag state here makes any later MouseMove a no-op
        /// until the next MouseDown.
        /// </summary>
        void Button_MouseUp(object sender, MouseButtonEventArgs e)
        {
            lastMousePosition = null;
            lastX = null;
            (sender as UIElement).ReleaseMouseCapture();
            e.Handled = true;
        }

        /// <summary>
        /// Marshals to the UI thread at DataBind priority. When the new position is left of the
        /// visible range, or inside its last 10%, the view is shifted by position − X1 − 10% of
        /// width. For example, with X1=10 and width 30, position 38 gives 25, which as a shift puts
        /// X1 at 35, 3 s before the playback point.
        /// </summary>
        void BusinessLogic_PlaybackPositionChanged(object sender, PlaybackPositionChangedEventArgs e)
        {
            if (updatingPosition) return;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                updatingPosition = true;
                var zoom = chart.ZoomLevel;
                if (e.NewPosition < zoom.X1)
                    chart.Offset(e.NewPosition - zoom.X1 - 0.1 * zoom.Width, 0);
                else if (e.NewPosition > zoom.X2 - 0.1 * zoom.Width)
                    chart.Offset(e.NewPosition - zoom.X1 - 0.1 * zoom.Width, 0);
                chart.Crosshair1X = e.NewPosition;
                updatingPosition = false;
            }), System.Windows.Threading.DispatcherPriority.DataBind);
        }

        void Beginning_Click(object sender, RoutedEventArgs e)
        {
            DataModel.IsBeginningSelected = true;
        }

        void End_Click(object sender, RoutedEventArgs e)
        {
            DataModel.IsBeginningSelected = false;
        }

        /// <summary>
        /// Places the cut at the current playback position, the non-drag way to set it.
        /// </summary>
        void Cut_Click(object sender, RoutedEventArgs e)
        {
            DataModel.CutPosition = DataModel.PlaybackPosition;
        }

        void ZoomIn_Click(object sender, RoutedEventArgs e)
        {
            chart.ZoomIn(DataModel.PlaybackPosition, 0);
        }

        void ZoomOut_Click(object sender, RoutedEventArgs e)
        {
            chart.ZoomOut(DataModel.PlaybackPosition, 0);
        }

        void ZoomTo30_Click(object sender, RoutedEventArgs e)
        {
            //Note : workaround for some XAML/maybe Activeform UIElementHost bug: 
            //without that the ChartControl generally stops working after the UIElementHost containing this control is shown for the second time
            DataModel.ResetZoomLevel();
        }

        void Fit_Click(object sender, RoutedEventArgs e)
        {
            // A null thickness fits the horizontal range without the margin used for the vertical
            // fit on load.
            chart.Fit(Orientations.Horizontal, default(Thickness?));
        }

        void Play_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.Play(DataModel.PlaybackPosition);
        }

        void PlayFading_Click(object sender, RoutedEventArgs e)
        {
            // With the beginning selected, playback starts at the current item's start. Otherwise
            // it starts 3 s before the fading position, so the fade is heard with some lead-in.
            // The model's playback position is set too, so the crosshair matches.
            var position = DataModel.IsBeginningSelected ? DataModel.Current.Start : DataModel.FadingPosition - 3;
            DataModel.PlaybackPosition = position;
            businessLogic.Play(position);
        }

        void Stop_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.Stop();
        }

        /// <summary>
        /// Null DialogResult tells the caller nothing was accepted. WPF only allows DialogResult on
        /// a window opened with ShowDialog.
        /// </summary>
        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            var win = Window.GetWindow(this);
            win.DialogResult = null;
            win.Close();
        }

        /// <summary>
        /// True DialogResult is the accept signal the caller of the dialog reads.
        /// </summary>
        void Save_Click(object sender, RoutedEventArgs e)
        {
            var win = Window.GetWindow(this);
            win.DialogResult = true;
            win.Close();
        }

        /// <summary>
        /// Looks up the help page name from a string resource before invoking help.
        /// </summary>
        void Help_Click(object sender, RoutedEventArgs e)
        {
            string nameOfHelpSide = GUIUtils.GetStringResource("tormeraHelp_AudioCutterGeneral");
            helpInvoker.InvokeHelp(nameOfHelpSide);
        }
    }
}
