/*
 * Turns navigations to dialog-action URLs and "install:" URLs into DialogAPI calls plus a close
 * request, instead of passing them to the base browser handling. The virtual Behavior property
 * picks the routing. In a dialog, actions are looked up through DialogAPI and either run at once
 * or queued to run after the dialog closes. In place, they are looked up in the data model and run
 * at once. setDataModel must run before an in-place action URL arrives, because onBeforeBrowse
 * reads dataModel on that path.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using CefSharp;
using Dialog_API;

using PathUtils = BelsaTra.Utils.PathUtils;
using RSFileUtils = BelsaTra.Utils.RSFileUtils;

namespace CytaRo
{
    public class DialogAPIWebBrowser : TormeraWebBrowser
    {
        /// <summary>
        /// Set only through setDataModel, which also makes it the DataContext, and used by
        /// onBeforeBrowse to resolve action ids in place.
        /// </summary>
        protected WebCtrlDataModel dataModel;

        public DialogAPIWebBrowser()
        {
            FrameLoadEnd += OnFrameLoadEnd;
        }
        /// <summary>
        /// Subclasses override this to return InDialog; IsInPlace, IsInDialog, OnFrameLoadEnd and
        /// onBeforeBrowse all branch on it.
        /// </summary>
        public virtual BehaviorType Behavior
        {
            get {
                return BehaviorType.InPlace;
            }
        }

        public bool IsInPlace {
            get {
                return Behavior == BehaviorType.InPlace;
            }
        }

        public bool IsInDialog {
            get {
                return Behavior == BehaviorType.InDialog;
            }
        }
        private void OnFrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (IsInPlace) {
                // Only the main frame of an in-place browser has its body scrollbars hidden;
                // subframes and dialog browsers keep their default overflow.
                if (e.Frame.IsMain) {
                    e.Frame.ExecuteJavaScriptAsync("document.body.style.overflow = 'hidden'", "about:blank", 1);
                }
            }
        }

        public void setDataModel(WebCtrlDataModel dataModel)
        {
            this.dataModel = dataModel;
            DataContext = dataModel;
        }
        public override bool onBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool isRedirect)
        {
            string actionId;
            // parseActionUrl reports whether the URL belongs to the dialog API and outputs the
            // action id through actionId.
            bool isDialogApiUrl = DialogAPI.parseActionUrl(request.Url, out actionId);

            if (isDialogApiUrl) {

                // An id of "-1" dispatches no action but still falls through to the close request,
                // so such a link simply closes the host.
                if (actionId != "-1") {
                    if (IsInDialog) {
                        ActionIDObject act = DialogAPI.Instance.getActionIDObject(actionId);

                        //the click should not close the dialog immediately if the action says so
                        if (act != null) {
                            // With closeDlgOnClick false, the action runs now and the method
                            // returns before raising the close request, so the dialog stays open.
                            if (!act.closeDlgOnClick) {
                                DialogAPI.Instance.GetAction(act);
                                return true;
                            }
                        }
                        // Otherwise the id is handed over to be run after the dialog closes, and
                        // the close request below triggers that close.
                        DialogAPI.Instance.SetAfterCloseActionID(actionId);
                    }
                    else {
                        ActionIDObject act = dataModel.getActionIDObject(actionId);
                        if (act == null) {
                            // An id the data model doesn't know still produces an action, built
                            // with that uid and source "source".
                            act = new ActionIDObject();
                            act.uid = actionId;
                            act.source = "source";

                        }
                        DialogAPI.Instance.GetAction(act);
                    }
                }
                raiseCloseRequestedEvent();

                return true;
            }
            else if (request.Url.StartsWith("install:"))
            {
                // request the update after the dialog has been closed
                DialogAPI.Instance.SetAfterCloseAction_UpdateTormera();
                raiseCloseRequestedEvent();

                return true;
            }
            // Any other URL goes to the base handler.
            return base.onBeforeBrowse(browserControl, browser, frame, request, isRedirect);
        }

        public override bool canOpenPopup()
        {
            return true;
        }

        public enum BehaviorType
        {
            InPlace,
            InDialog
        }
    }
}
