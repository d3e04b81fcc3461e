/*
 * A view model and a small single-instance window that show the name and progress of a file being
 * converted. The view model turns raw values into display strings with the converter service's
 * track progress formatter and raises change notifications for FileName and Progress. The window
 * takes the view model as its DataContext and sits just below the bottom-right corner of the video
 * rectangle. It is tracked in a static field so that only one is open at a time, and it asks the
 * service to stop conversion when Stop is clicked.
 */
using BelsaTra;
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ManagedInterfaces;
using Converter;
using VH = Common.HelperServices.VostokHelper;

namespace CytaRo
{
    #region View
    public class ProtectedVideoConversionMiniWindowViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private string _fileName;
        private string _progress;

        private string _filePath;
        public bool IsOpen { get; set; }
        IConverterService _service;

        IConverterTrackProgressFormatter _progressFormatter;
        string _trackProgressFormat;

        public System.Drawing.Rectangle VideoWindowRect { get; set; }


        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                RaisePropertyChanged("FileName");
            }
        }

        public string Progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                RaisePropertyChanged("Progress");
            }
        }

        public string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                // Setting the path goes through the FileName setter, so the label change is
                // announced even though FilePath raises no notification of its own.
                FileName = _progressFormatter.GetTrackLabel(_filePath);
            }
        }

        private int _trackDuration;
        public int TrackDuration
        {
            get { return _trackDuration; }
            set
            {
                _trackDuration = value;
                // Set TrackDuration before ConvertedDuration, because this builds the format
                // string that ConvertedDuration reuses; it also resets the display to zero
                // converted.
                _trackProgressFormat = _progressFormatter.GetTrackProgressFormat(true, _trackDuration, 1, false, false, 0);
                Progress = _progressFormatter.FormatTrackProgress(_trackProgressFormat, 0);
            }
        }

        private int _convertedDuration;
        public int ConvertedDuration
        {
            get { return _convertedDuration; }
            set
            {
                _convertedDuration = value;
                // Formats against the string built for the current track duration.
                Progress = _progressFormatter.FormatTrackProgress(_trackProgressFormat, _convertedDuration);
            }
        }

        public ProtectedVideoConversionMiniWindowViewModel()
        {
            InitCommon();
        }

        /// <summary>
        /// Only this constructor sets the service and formatter that the path and duration setters
        /// use.
        /// </summary>
        public ProtectedVideoConversionMiniWindowViewModel(IConverterService service)
        {
            InitService(service);
            InitCommon();
        }

        public UserConfirmationResult StopConversion(bool askUserConfirmation)
        {
            // Returns the service's confirmation result, which Stop_Click uses to decide whether
            // to close the window.
            return _service.StopConversion(true);
        }

        #region private
        private void InitCommon()
        {

        }

        private void InitService(IConverterService service)
        {
            _service = service;
            _progressFormatter = _service.TrackProgressFormatter;
        }

        private void Reset()
        {
        }
        #endregion
    }
    #endregion

    #region popups
    public partial class ProtectedVideoConversionMiniWindow : WPFWindow
    {
        private ProtectedVideoConversionMiniWindowViewModel _vm;
        public ProtectedVideoConversionMiniWindowViewModel VM
        {
            get { return _vm; }
            set { _vm = value; DataContext = _vm; }
        }

        /// <summary>
        /// Holds the open window, if any. The Closed handler clears it so OpenInstance can create a
        /// new one.
        /// </summary>
        static ProtectedVideoConversionMiniWindow _instance;
        public ProtectedVideoConversionMiniWindow(ProtectedVideoConversionMiniWindowViewModel vm)
        {
            _vm = vm;
            InitializeComponent();
            // Aligns the right edges and places the window just under the video rectangle. For
            // example, a rectangle at Left 100, Top 50, 640 by 360, with a window 300 wide, gives
            // Left 440 and Top 410.
            Left = vm.VideoWindowRect.Left + vm.VideoWindowRect.Width - Width;
            Top = vm.VideoWindowRect.Top + vm.VideoWindowRect.Height;
            // A window wider than Left plus Width gets a negative Left, for example 0 + 200 - 300
            // = -100, which is clamped to 0.
            if (Left < 0)
            {
                Left = 0;
            }
            Closed += new EventHandler(ProtectedVideoConversionMiniWindow_Closed);
        }

        public static void OpenInstance(System.Windows.Window owner, ProtectedVideoConversionMiniWindowViewModel vm)
        {
            // A second call while a window is open is ignored, along with its view model.
            if (_instance != null)
                return;
            _instance = new ProtectedVideoConversionMiniWindow(vm);
            // The constructor stores the view model only in the field; assigning through VM is
            // what sets DataContext.
            _instance.VM = vm;
            _instance.Show();
        }

        public static void CloseInstance()
        {
            if (_instance == null)
                return;
            // Closing raises Closed, which clears the static field.
            _instance.Close();
        }

        void ProtectedVideoConversionMiniWindow_Closed(object sender, EventArgs e)
        {
            _instance = null;
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            UserConfirmationResult res = _vm.StopConversion(true);
            // Any other confirmation result leaves the window open.
            if (UserConfirmationResult.Yes == res ||
                UserConfirmationResult.NoConfirmation == res)
            {
                Close();
            }
        }

    }
    #endregion
}
