/*
 * Presents one conversion track to the view. It copies the file path and the video, protection and
 * audiobook flags from the track, derives a type and a status code from them, and forwards status
 * and progress calls into its ConverterTrackProgressViewModel. The formatter passed in supplies
 * the label and the progress format text. When the track is also an ItemDisplayData, its IsPlaying
 * changes are mirrored into this model's IsPlaying.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

using SolneTor;

using TormeraComponents;

using Converter;

using GalaSoft.MvvmLight;

using ManagedInterfaces;

using GlobalPlayer;

namespace CytaRo
{
    public class ConverterTrackViewModel : ViewModelBase, IItemDisplayDataProvider
    {
        private bool _hasErrors;
        private bool _hasProgress;
        private ProcessingStateType _processingState;
        private IConverterTrackProgressFormatter _progressFormatter;

        private enum TrackStatus
        {
            None,
            Processing,
            Error
        }

        public enum TrackType
        {
            Audio = 0,
            Video = 1,
            ProtectedAudio = 2,
            ProtectedVideo = 3
        }

        #region Properties

        public string FilePath { get; set; }

        public bool HasVideo { get; set; }

        public bool IsProtected { get; set; }

        public bool IsAudiobook { get; set; }

        private SolneTor.ItemDisplayData displayItemData = null;
        protected bool isPlaying = false;

        public int Duration { get; set; }

        public int ConvertedDuration { get; set; }

        /// <summary>
        /// Maps the two flags to a type: HasVideo and IsProtected both true give ProtectedVideo
        /// (3), and neither gives Audio (0).
        /// </summary>
        public TrackType Type
        {
            get { return HasVideo ? (IsProtected ? TrackType.ProtectedVideo : TrackType.Video) : (IsProtected ? TrackType.ProtectedAudio : TrackType.Audio); }
        }

        public string Label { get; set; }

        /// <summary>
        /// Errors win over progress: HasErrors true gives 2 even when HasProgress is set; otherwise
        /// the code is 1 while progress is shown and 0 when idle.
        /// </summary>
        public int StatusType
        {
            get { return HasErrors ? (int)TrackStatus.Error : (HasProgress ? (int)TrackStatus.Processing : (int)TrackStatus.None); }
        }

        public ConverterTrackProgressViewModel Progress { get; set; }

        /// <summary>
        /// The setter notifies StatusType on every assignment, even when the value is unchanged.
        /// </summary>
        public bool HasErrors
        {
            get { return _hasErrors; }
            set
            {
                _hasErrors = value;
                RaisePropertyChanged("StatusType");
            }
        }

        public void Reset()
        {
            this.Progress.Reset();
            this.HasErrors = false;
            this.HasProgress = false;
        }

        public bool HasProgress
        {
            get { return _hasProgress; }
            set
            {
                if (_hasProgress != value)
                {
                    _hasProgress = value;
                    RaisePropertyChanged("HasProgress");
                    RaisePropertyChanged("StatusType");
                }
            }
        }

        public IConverterTrack Track { get; private set; }

        /// <summary>
        /// The background index keeps the last resting state and is updated only when leaving None
        /// or Converted. Going from None to Processing sets background None and foreground
        /// Processing. Going on from Processing to Converted leaves background None. Going from
        /// Converted to Processing sets background Converted.
        /// </summary>
        public ProcessingStateType ProcessingState
        {
            get { return _processingState; }

            set
            {
                if (_processingState != value)
                {
                    if (_processingState == ProcessingStateType.None || _processingState == ProcessingStateType.Converted)
                    {
                        this.Progress.BackgroundIndex = _processingState;
                    }

                    _processingState = value;

                    this.Progress.ForegroundIndex = _processingState;
                }
            }
        }
        #endregion

        #region Constructors

        public ConverterTrackViewModel()
        {
            InitCommon();
        }

        /// <summary>
        /// The flags are copied before InitService because the label is computed from FilePath
        /// there.
        /// </summary>
        public ConverterTrackViewModel(IConverterTrack track, IConverterTrackProgressFormatter progressFormatter)
        {
            Track = track;
            this.FilePath = track.FilePath;
            this.HasVideo = track.HasVideo;
            this.IsProtected = track.IsProtected;
            this.IsAudiobook = track.IsAudioBook;

            InitCommon();
            InitService(progressFormatter);

            // Subscribes only when the track is an ItemDisplayData; otherwise getDisplayItem
            // returns null.
            displayItemData = track as SolneTor.ItemDisplayData;
            if (displayItemData != null)
            {
                displayItemData.PropertyChanged += DisplayItemData_PropertyChanged;                 
            }

        }

        private void InitCommon()
        {
            Progress = new ConverterTrackProgressViewModel();
            _processingState = ProcessingStateType.None;
        }

        private void InitService(IConverterTrackProgressFormatter progressFormatter)
        {
            _progressFormatter = progressFormatter;
            Progress.Formatter = _progressFormatter;

            Label = _progressFormatter.GetTrackLabel(FilePath);
        } 
        #endregion

        /// <summary>
        /// Shows a fixed status message. IsFormatting is cleared before Update so that Text takes
        /// the message and Percent becomes 0, and HasProgress turns on so that StatusType reflects
        /// it.
        /// </summary>
        public void TrackStatusSet(bool isError, string status)
        {
            HasErrors = isError;
            Progress.StatusText = status;
            Progress.IsFormatting = false;
            Progress.Update();
            HasProgress = true;
        }

        public void TrackStatusReset()
        {
            Progress.StatusText = string.Empty;
            Progress.IsFormatting = false;
            Progress.Update();
            HasProgress = false;
        }

        /// <summary>
        /// The duration becomes the progress maximum and the value restarts at 0. The formatter
        /// builds the format string once here, and TrackProgressUpdate only moves the value.
        /// </summary>
        public void TrackProgressBegin(bool hasDuration, int duration, double captureSpeed, bool isProtected, bool isPerfectAudio, int retryCount)
        {
            Progress.MaxValue = duration;
            Progress.Value = 0;
            Progress.Format = _progressFormatter.GetTrackProgressFormat(hasDuration, duration, captureSpeed, isProtected, isPerfectAudio, retryCount);
            Progress.IsFormatting = true;
            Progress.Update();
            HasProgress = true;
        }

        /// <summary>
        /// Needs a prior TrackProgressBegin, because Update uses Format and MaxValue only while
        /// IsFormatting is set.
        /// </summary>
        public void TrackProgressUpdate(int convertedDuration)
        {
            Progress.Value = convertedDuration;
            Progress.Update();
        }

        public void TrackProgressEnd(bool isCanceled)
        {
        }

        ItemDisplayData IItemDisplayDataProvider.getDisplayItem()
        {
            return displayItemData;
        }

        /// <summary>
        /// Reacts only to the IsPlaying property of the display data, whose name is taken from this
        /// class's IsPlaying expression; the setter ignores unchanged values.
        /// </summary>
        private void DisplayItemData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // own the state from track info             
            if (displayItemData != null)
            {    
                if (e.PropertyName == PropertySupport.ExtractPropertyName(() => IsPlaying))
                {
                    IsPlaying = displayItemData.IsPlaying;
                }
            }
        }         

        public virtual bool IsPlaying
        {
            get
            {
                return (isPlaying);
            }

            set
            {

                if (isPlaying != value)
                {
                    isPlaying = value;

                    RaisePropertyChanged("IsPlaying");
                }
            }
        }
    }
}
