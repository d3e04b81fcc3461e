/*
 * Wraps a static loaded handler of the broadcast tab view as a command. It exposes one shared
 * Instance, and Execute forwards only the sender, dropping the event arguments.
 */
using Capture;
using BelsaTra;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;

namespace CytaRo
{
    #region popups
    public class BroadcastTabNormalView_OnVirtualizingPanel_LoadedCommand : SimpleCommand
    {
        public BroadcastTabNormalView_OnVirtualizingPanel_LoadedCommand() { }
        public static readonly ICommand Instance = new BroadcastTabNormalView_OnVirtualizingPanel_LoadedCommand();
        internal override void Execute(object sender, EventArgs e) { BroadcastTabNormalView.OnVirtualizingPanel_Loaded(sender); }
    }
    #endregion
}
