using System;
using BelsaTra.Utils;
using Converter;

namespace CytaRo
{
    /// <summary>
    /// Status state of a conversion session; volatile, so the resting display comes back when the
    /// session ends.
    /// </summary>
    class ConvertingStatusState : StatusState
    {
        IConverterService _service = null;

        public override eState Type
        {
            get { return eState.Converting; }
        }

        public override bool IsVolatile
        {
            get { return true; }
        }

        protected override void OnStart()
        {
            BasicStatus.Text = GUIUtils.GetStringResource("Status_Converting");
        }

        protected override void OnStop()
        {
        }

        public ConvertingStatusState()
        {
        }

        public ConvertingStatusState(IConverterService service)
        {
            _service = service;
        }
    }
}
