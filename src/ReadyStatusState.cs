/*
 * Idle status entry: its text is loaded once at construction from a string resource, and its start
 * and stop hooks do nothing.
 */
using System;
using Converter;
using BelsaTra.Utils;

namespace CytaRo
{
    internal class ReadyStatusState : StatusState
    {
        public override eState Type { get { return eState.Ready; } }
        /// <summary>
        /// Volatile, so the next EnterState pops it off the stack.
        /// </summary>
        public override bool IsVolatile { get { return true; } }

        public ReadyStatusState()
        {
            InitCommon();
        }

        private void InitCommon()
        {
            BasicStatus.Text = GUIUtils.GetStringResource("Status_Ready");
        }

        protected override void OnStart()
        {
        }
        protected override void OnStop()
        {
        }
    }
}
