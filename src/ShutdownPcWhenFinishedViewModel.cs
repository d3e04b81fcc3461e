/*
 * Runs a one-second countdown for the shutdown-when-finished dialog, starting at 10 as soon as the
 * model is constructed. It calls RemainingTimeElapsed once the count reaches zero, and Cleanup
 * stops it early.
 */
using System;
using System.Windows;
using System.Windows.Threading;

using GalaSoft.MvvmLight;

namespace CytaRo
{
    public class ShutdownPcWhenFinishedViewModel: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Invoked with no arguments; a null value skips the call.
        /// </summary>
        public RemainingTimeElapsedDelegate RemainingTimeElapsed;

        private DispatcherTimer _remainingTimeTimer;
        private int _remainingTime = 10;

        public ShutdownPcWhenFinishedViewModel()
        {
            _remainingTimeTimer =  new DispatcherTimer();
            _remainingTimeTimer.Interval = TimeSpan.FromSeconds(1);
            _remainingTimeTimer.Tick += _remainingTimeTimer_Tick;
            _remainingTimeTimer.Start();
        }

        public void Cleanup()
        {
            _remainingTimeTimer.Stop();
        }

        public bool Shutdown { get; set; }

        public int RemainingTime {
            get { return _remainingTime; }
            set 
            {
                if (_remainingTime != value)
                {
                    _remainingTime = value;
                    RaisePropertyChanged("RemainingTime");
                }
            }
        }

        /// <summary>
        /// The zero check comes before the decrement, so from 10 the callback fires on the eleventh
        /// tick, about 11 seconds in. The timer stops at that point, so the callback fires only
        /// once.
        /// </summary>
        private void _remainingTimeTimer_Tick(object sender, EventArgs e)
        {
            if (_remainingTime == 0)
            {
                _remainingTimeTimer.Stop();
                if (RemainingTimeElapsed != null)
                    RemainingTimeElapsed();
            }
            else
                RemainingTime--;
        }
    }
}
