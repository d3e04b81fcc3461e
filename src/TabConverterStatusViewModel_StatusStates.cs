/*
 * Bindable view-model pieces for a status display. Each StatusState owns a basic part, holding
 * text and an optional progress range, and an extra part, holding text, buffer and quality
 * percentages and an optional frame preview; their setters raise property-change notification.
 * StatusState wraps the subclass hooks in Start and Stop, and Stop runs OnStop at most once per
 * Start. A fresh state counts as already stopped.
 */
using System;
using System.Windows.Media.Imaging;
using Converter;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Setters store values as given; Value is not clamped to Min and Max.
    /// </summary>
    public class Progress : GalaSoft.MvvmLight.ViewModelBase
    {
        private int _min;
        private int _max;
        private int _value;

        public int Min { get { return _min; } set { _min = value; RaisePropertyChanged("Min"); } }
        public int Max { get { return _max; } set { _max = value; RaisePropertyChanged("Max"); } }
        public int Value { get { return _value; } set { _value = value; RaisePropertyChanged("Value"); } }
    }

    public class StateBasicStatus : GalaSoft.MvvmLight.ViewModelBase
    {
        private string _text = string.Empty;
        public string Text { get { return _text; } set { _text = value; RaisePropertyChanged("Text"); } }
        private Progress _progress = new Progress();
        public Progress Progress { get { return _progress; } set { _progress = value; RaisePropertyChanged("Progress"); } }
        private bool _hasProgress = false;
        /// <summary>
        /// A separate flag, not derived from Progress.
        /// </summary>
        public bool HasProgress { get { return _hasProgress; } set { _hasProgress = value; RaisePropertyChanged("HasProgress"); } }
    }

    public class StateExtraStatus : GalaSoft.MvvmLight.ViewModelBase
    {
        private string _text = string.Empty;
        private int _bufferUsagePercent;
        private double _currentQualityPercent;
        private bool _hasFramePreview;
        private BitmapImage _framePreview;

        public string Text { get { return _text; } set { _text = value; RaisePropertyChanged("Text"); } }
        public int BufferUsagePercent { get { return _bufferUsagePercent; } set { _bufferUsagePercent = value; RaisePropertyChanged("BufferUsagePercent"); } }
        /// <summary>
        /// Values above 100 are clamped before notification, so 130.5 is stored as 100; negative
        /// values are kept.
        /// </summary>
        public double CurrentQualityPercent { get { return _currentQualityPercent; } set { _currentQualityPercent = value; if (_currentQualityPercent > 100) _currentQualityPercent = 100; RaisePropertyChanged("CurrentQualityPercent"); } }
        public bool HasFramePreview { get { return _hasFramePreview; } set { _hasFramePreview = value; RaisePropertyChanged("HasFramePreview"); } }

        /// <summary>
        /// Plain fields, not properties, so changing them raises no notification.
        /// </summary>
        public int FramePreviewWidth = 96;
        public int FramePreviewHeight = 54;

        public BitmapImage FramePreview { get { return _framePreview; } set { _framePreview = value; RaisePropertyChanged("FramePreview"); } }
    }

    public abstract class StatusState : GalaSoft.MvvmLight.ViewModelBase
    {
        private bool _hasExtraStatus;
        public abstract eState Type { get; }
        public abstract bool IsVolatile { get; }
        /// <summary>
        /// Auto-properties, so replacing BasicStatus or ExtraStatus raises no notification; only
        /// their inner properties do.
        /// </summary>
        public StateBasicStatus BasicStatus { get; set; }
        public StateExtraStatus ExtraStatus { get; set; }
        public bool HasExtraStatus { get { return _hasExtraStatus; } set { _hasExtraStatus = value; RaisePropertyChanged("HasExtraStatus"); } }

        public StatusState()
        {
            InitCommon();
        }

        private void InitCommon()
        {
            BasicStatus = new StateBasicStatus();
            ExtraStatus = new StateExtraStatus();
            // Sets the field directly, so construction raises no notification.
            _hasExtraStatus = false;
        }

        /// <summary>
        /// Clears the stopped flag before OnStart, so the next Stop runs OnStop.
        /// </summary>
        public void Start()
        {
            _alreadyStopped = false;
            OnStart();
        }

        public void Stop()
        {
            if (_alreadyStopped)
                return;
            OnStop();
            _alreadyStopped = true;
        }

        /// <summary>
        /// Starts true, so a Stop before any Start skips OnStop, as does a second Stop before the
        /// next Start.
        /// </summary>
        private bool _alreadyStopped = true;

        protected abstract void OnStart();
        protected abstract void OnStop();
    }
}
