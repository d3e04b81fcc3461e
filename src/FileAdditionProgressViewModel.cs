/*
 * Tracks a running file-addition job for a progress dialog. Assigning a progress source starts a
 * 100 ms DispatcherTimer that copies the source's added, duplicate and unsupported counts into
 * notifying properties on the UI thread. Assigning null stops the timer, takes a final reading and
 * clears InProgress. Cancellation is passed to the track collection given at construction.
 */
using System;

using Converter;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;

using ManagedInterfaces;

using System.Windows;
using System.Windows.Threading;

namespace CytaRo
{
    public class FileAdditionProgressViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private IConverterFileAdditionProgress _progress;
        private uint _addedCount;
        private uint _duplicateCount;
        private uint _notSupportedCount;
        private bool _inProgress;

        private IConverterTrackCollection _trackCollection;

        #region Properties

        public bool IsOpen { get; set; }

        /// <summary>
        /// StartStopRefresh runs before the field is replaced, so when the source is cleared the
        /// final Refresh still reads the old one. Swapping these two lines would make that Refresh
        /// return early.
        /// </summary>
        public IConverterFileAdditionProgress Progress { set
        {
            StartStopRefresh(value != null);
            _progress = value;
        } }

        public uint AddedCount
        {
            get { return _addedCount; }
            set
            {
                // Only real changes notify, and MadeProgress is raised as well because it is
                // derived from this count.
                if (_addedCount != value)
                {
                    _addedCount = value;
                    RaisePropertyChanged("AddedCount");
                    RaisePropertyChanged("MadeProgress");
                }
            }
        }

        public uint DuplicateCount
        {
            get { return _duplicateCount; }
            set
            {
                if (_duplicateCount != value)
                {
                    _duplicateCount = value;
                    RaisePropertyChanged("DuplicateCount");
                }
            }
        }

        public uint NotSupportedCount
        {
            get { return _notSupportedCount; }
            set
            {
                if (_notSupportedCount != value)
                {
                    _notSupportedCount = value;
                    RaisePropertyChanged("NotSupportedCount");
                }
            }
        }

        public bool InProgress
        {
            get { return _inProgress; }
            set
            {
                _inProgress = value;
                RaisePropertyChanged("InProgress");
            }
        }

        /// <summary>
        /// True once at least one file has been added.
        /// </summary>
        public bool MadeProgress
        {
            get { return _addedCount != 0; }
        }

        #endregion

        #region Operations

        public void CancelFileAddition()
        {
            _trackCollection.CancelFileAddition();
        }

        public bool CanClose()
        {
            return false;
        }

        #endregion

        DispatcherTimer _refreshTimer;

        #region Constructors

        public FileAdditionProgressViewModel()
        {
            InitCommon();
        }

        public FileAdditionProgressViewModel(IConverterTrackCollection trackCollection)
        {
            InitCommon();
            InitService(trackCollection);
        }

        private void InitCommon()
        {
            Reset();

            // The timer is created here but starts only when a progress source is assigned.
            _refreshTimer = new DispatcherTimer();
            _refreshTimer.Interval = TimeSpan.FromSeconds(0.1);
            _refreshTimer.Tick += (sender, e) => Refresh();
        }

        private void InitService(IConverterTrackCollection trackCollection)
        {
            _trackCollection = trackCollection;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Starting clears the previous counts so that a new job begins at zero. Stopping reads the
        /// counts once more before InProgress goes false.
        /// </summary>
        private void StartStopRefresh(bool start)
        {
            if (start)
            {
                InProgress = true;
                Reset();
                _refreshTimer.Start();
            }
            else
            {
                _refreshTimer.Stop();
                Refresh();
                InProgress = false;
            }
        }

        private void Reset()
        {
            AddedCount = 0;
            DuplicateCount = 0;
            NotSupportedCount = 0;
        }

        /// <summary>
        /// Does nothing without a source. CheckBeginInvokeOnUI runs the copy at once on the UI
        /// thread and otherwise queues it to the UI dispatcher, so the lambda reads _progress at
        /// the moment it runs.
        /// </summary>
        private void Refresh()
        {
            if (_progress == null)
                return;
            Action refresh = () =>
            {
                AddedCount = _progress.AddedCount;
                DuplicateCount = _progress.DuplicateCount;
                NotSupportedCount = _progress.NotSupportedCount;
            };
            DispatcherHelper.CheckBeginInvokeOnUI(refresh);            
        }
        #endregion
    }
}
