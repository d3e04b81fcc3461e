/*
 * Shows VCD burning progress by setting BasicStatus.Text from string resources whenever the
 * converter service raises its burning-started or ripping-started event. The constructor taking an
 * IConverterVcdw wires up those events; the parameterless constructor leaves _vcdw null, so this
 * class never updates the text.
 */
using System;


using BelsaTra.Utils;
using Converter;

namespace CytaRo
{
    class BurningStatusState : StatusState
    {
        IConverterVcdw _vcdw = null;

        #region <State overrides>

        public override eState Type
        {
            get { return eState.Burning; }
        }

        public override bool IsVolatile
        {
            get { return true; }
        }
        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {

        }
        #endregion

        #region < Event Handlers >

        void _vcdw_VcdBurningStarted()
        {
            BasicStatus.Text = GUIUtils.GetStringResource("Status_Burning_WaitingForVCD");
        }

        void _vcdw_VcdRippingStarted()
        {
            BasicStatus.Text = GUIUtils.GetStringResource("Status_Burning_AddingFiles");
        }
        #endregion

        #region < C'tors and init methods >

        public BurningStatusState()
        {
            InitCommon();
        }

        public BurningStatusState(IConverterVcdw vcdw)
        {
            InitCommon();
            InitService(vcdw);
        }

        void InitCommon()
        {
        }


        /// <summary>
        /// Keeps the service and attaches both handlers. A null vcdw throws NullReferenceException
        /// at the first subscription, before any handler is attached.
        /// </summary>
        void InitService(IConverterVcdw vcdw)
        {
            _vcdw = vcdw;
            _vcdw.VcdBurningStarted += new VcdBurningStartedDelegate(_vcdw_VcdBurningStarted);
            _vcdw.VcdRippingStarted += new VcdRippingStartedDelegate(_vcdw_VcdRippingStarted);
        }

        #endregion
    }
}
