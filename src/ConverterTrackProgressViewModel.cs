/*
 * Holds the progress text and percentage shown for one track, switching between a plain status
 * message and formatted progress. Callers set StatusText, or Format, Value and MaxValue with
 * IsFormatting, then call Update to recompute Text and Percent. Only Text, Percent and the two
 * state indexes raise change notifications.
 */
using TormeraComponents;

using SolneTor;

using Converter;

using GalaSoft.MvvmLight;

namespace CytaRo
{
    public class ConverterTrackProgressViewModel : ViewModelBase
    {
        private string _text = string.Empty;
        private int _percent = 0;
        private ProcessingStateType _foregroundIndex;
        private ProcessingStateType _backgroundIndex;

        public string StatusText { get; set; }

        public IConverterTrackProgressFormatter Formatter { get; set; }

        public string Format { get; set; }

        public bool IsFormatting { get; set; }

        public string Text { get { return _text; } set { _text = value; RaisePropertyChanged("Text"); } }

        public int MaxValue { get; set; }

        public int Value { get; set; }

        public int Percent { get { return _percent; } set { _percent = value; RaisePropertyChanged("Percent"); } }

        public ProcessingStateType ForegroundIndex
        {
            get { return _foregroundIndex; }
            set { _foregroundIndex = value; RaisePropertyChanged("ForegroundIndex"); }
        }

        public ProcessingStateType BackgroundIndex
        {
            get { return _backgroundIndex; }
            set { _backgroundIndex = value; RaisePropertyChanged("BackgroundIndex"); }
        }

        /// <summary>
        /// Percent uses integer division, so Value 30 of MaxValue 120 gives 25, and a MaxValue of
        /// zero or less yields 0 instead of dividing by zero.
        /// </summary>
        public void Update()
        {
            if (IsFormatting)
            {
                Text = Formatter.FormatTrackProgress(Format, Value);
                if (MaxValue > 0) Percent = (Value * 100) / MaxValue; else Percent = 0;
            }
            else
            {
                Text = StatusText;
                Percent = 0;
            }
        }

        /// <summary>
        /// Writes the backing fields directly, so Text and Percent change without raising
        /// notifications until the next Update.
        /// </summary>
        public void Reset()
        {
            StatusText = string.Empty;
            _text = string.Empty;
            _percent = 0;
            IsFormatting = false;
        }

        public ConverterTrackProgressViewModel()
        {
            _foregroundIndex = ProcessingStateType.None;
            _backgroundIndex = ProcessingStateType.None;
            Reset();
        }
    }
}
