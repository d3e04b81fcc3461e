/*
 * Keeps the status shown on the converter tab in step with converter activity. Events from the
 * track collection, the video CD worker and the service call EnterState and LeaveState, which keep
 * a stack of cached status objects with the newest on top. Status mirrors the top entry and raises
 * change notification. Entering stops the current status and drops volatile entries before
 * pushing; leaving removes an entry and restarts whatever is revealed. The service constructor
 * must wire the events, build the cache, then enter Ready; the parameterless one leaves the cache
 * unset, so EnterState and LeaveState need the other constructor.
 */
using System;
using System.Collections.Generic;
using Converter;

namespace CytaRo
{
    public class TabConverterStatusViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private StatusState _status;
        public StatusState Status { get { return _status; } set { _status = value; RaisePropertyChanged("Status"); } }

        private IConverterService _service;
        protected IConverterTrackCollection _trackCollection; // converter track collection
        private IConverterVcdw _vcdw; // converter video cd worker

        /// <summary>
        /// Set only when VcdBurningStarted actually pushed Burning, so the end handlers never pop a
        /// state they did not enter.
        /// </summary>
        private bool hasEnteredBurningState = false;

        /// <summary>
        /// Each state has one instance, created once, so the stack holds the same objects and Pop
        /// can find them with IndexOf.
        /// </summary>
        private class StateStatusCache : Dictionary<eState, StatusState>
        {
            public StateStatusCache(IConverterService service)
            {
                Add(eState.Ready, new ReadyStatusState());
                Add(eState.AddingFiles, new AddingFilesStatusState(service.TrackCollection));
                Add(eState.Converting, new ConvertingStatusState(service));
                Add(eState.Burning, new BurningStatusState(service.Vcdw));
            }

            /// <summary>
            /// Used by LeaveState when the stack empties while a volatile status is shown; it
            /// returns the AddingFiles entry, not Ready.
            /// </summary>
            public StatusState Default
            {
                get { return this[eState.AddingFiles]; }
            }
        }

        /// <summary>
        /// Index 0 is the top. Push does not check for duplicates, and Pop removes only the topmost
        /// match and ignores one that is absent.
        /// </summary>
        private class StateStatusStack
        {
            public void Push(StatusState statusState)
            {
                _list.Insert(0, statusState);
            }

            public void Pop(StatusState statusState)
            {
                int index = _list.IndexOf(statusState);
                if (index != -1)
                    _list.RemoveAt(index);
            }

            public StatusState Peek()
            {
                return (_list.Count > 0) ? _list[0] : null;
            }

            private List<StatusState> _list = new List<StatusState>();
        }

        private StateStatusCache _statusStates;
        private StateStatusStack _statusStateStack = new StateStatusStack();

        public TabConverterStatusViewModel() { InitCommon(); }

        public TabConverterStatusViewModel(IConverterService service)
        {
            InitCommon();
            InitService(service);
            InitStates();
            EnterState(eState.Ready);
        }

        private void InitCommon()
        {
        }

        private void InitService(IConverterService service)
        {
            _service = service;
            _trackCollection = _service.TrackCollection;
            _vcdw = _service.Vcdw;

            _trackCollection.FileAdditionStarted += _trackCollection_FileAdditionStarted;
            _trackCollection.FileAdditionFinished += _trackCollection_FileAdditionFinished;

            _vcdw.VcdBurningStarted += _vcdw_VcdBurningStarted;
            _vcdw.VcdBurningEnded += _vcdw_VcdBurningEnded;
            _vcdw.VcdRippingStarted += _vcdw_VcdRippingStarted;
            _vcdw.VcdRippingEnded += _vcdw_VcdRippingEnded;

            _service.SessionBegin += _service_SessionBegin;
            _service.SessionEnd += _service_SessionEnd;
        }

        private void _trackCollection_FileAdditionStarted(IConverterFileAdditionProgress progress, bool silent)
        {
            EnterState(eState.AddingFiles);
        }

        private void _trackCollection_FileAdditionFinished()
        {
            LeaveState(eState.AddingFiles);
        }

        private void _service_SessionBegin(int sessionId, bool isVcdSession)
        {
            EnterState(eState.Converting);
        }

        private void _service_SessionEnd(bool shutdown, bool useVcdInstead)
        {
            LeaveState(eState.Converting);
        }

        private void _vcdw_VcdBurningStarted()
        {
            var state = _statusStateStack.Peek();
            // Burning is entered only when the stack is empty or its top is something other than
            // Converting, so during a conversion session the Converting status stays shown.
            if (state is null || state.Type != eState.Converting)
            {
                EnterState(eState.Burning);
                hasEnteredBurningState = true;
            }
        }

        private void _vcdw_VcdBurningEnded()
        {
            if (hasEnteredBurningState)
            {
                LeaveState(eState.Burning);
                hasEnteredBurningState = false;
            }
        }

        private void _vcdw_VcdRippingStarted()
        {
        }

        /// <summary>
        /// Ripping start enters nothing, but ripping end still leaves Burning if a burn start
        /// entered it.
        /// </summary>
        private void _vcdw_VcdRippingEnded()
        {
            if (hasEnteredBurningState)
            {
                LeaveState(eState.Burning);
                hasEnteredBurningState = false;
            }
        }

        public void EnterState(eState state)
        {
            // StatusState.Stop skips OnStop for a status already stopped, so stopping here twice
            // is harmless.
            if (Status != null)
                Status.Stop();
            var current = _statusStateStack.Peek();
            // Discards volatile entries from the top: after construction the stack is [Ready], and
            // EnterState(Converting) leaves [Converting]. A non-volatile entry ends the loop and
            // stays beneath the new one.
            while (current != null && current.IsVolatile)
            {
                _statusStateStack.Pop(current);
                current = _statusStateStack.Peek();
            }
            // Only four states are cached; any other value throws KeyNotFoundException.
            var newState = _statusStates[state];
            // Entering a state already lower in the stack puts a second reference on top.
            _statusStateStack.Push(newState);
            Status = newState;
            Status.Start();
        }

        /// <summary>
        /// Only the first matching entry is removed. If the stack becomes empty and the current
        /// status is volatile, the Default state is shown instead. A state revealed from the stack
        /// is restarted.
        /// </summary>
        public void LeaveState(eState state)
        {
            if (Status != null)
                Status.Stop();
            // If the state is not on the stack, nothing is removed, yet the current status is
            // still stopped and the top is restarted.
            var current = _statusStates[state];
            _statusStateStack.Pop(current);
            var newState = _statusStateStack.Peek();
            // With [AddingFiles, Converting], leaving AddingFiles gives [Converting], and
            // Converting is started again. The Default fallback below is neither pushed nor
            // started.
            if (newState != null)
            {
                Status = newState;
                Status.Start();
            }
            else if (Status != null && Status.IsVolatile)
                Status = _statusStates.Default;
        }

        /// <summary>
        /// Runs after InitService because the cache reads the service's track collection and video
        /// CD worker.
        /// </summary>
        private void InitStates()
        {
            _statusStates = new StateStatusCache(_service);
        }
    }
}
