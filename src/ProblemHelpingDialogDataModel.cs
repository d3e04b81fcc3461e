/*
 * Holds the facts shown in the problem help dialog, set once through the constructor and exposed
 * with protected setters. Create takes the issue flags and ids from the selected item, or from
 * MainWndStatus when there is none, and the site name and help sections from the last capture
 * session, or from string resources when there is none. A design-mode subclass supplies fixed
 * sample values.
 */
using Capture;
using TormeraComponents;
using BelsaTra.Utils;
using System;

namespace CytaRo
{
    public class ProblemHelpingDialogDataModel
    {
        public static ProblemHelpingDialogDataModel Create(CapturedItem selectedItem, ICaptureVideoDataModel videoDataModel)
        {
            // videoDataModel must be a CommonAudioVideoDataModel; otherwise the as cast gives null
            // and reading LastCaptureSession throws.
            CaptureSessionInfo capSessionInfo = (videoDataModel as CommonAudioVideoDataModel).LastCaptureSession;
            // With no selected item, ItemId is -1 and SessionId null; with no last session,
            // SiteName is an empty string.
            ProblemHelpingDialogDataModel dataModel = new ProblemHelpingDialogDataModel(
                    selectedItem != null ? selectedItem.CoreItem.HasPerformanceIssue : MainWndStatus.Instance.CaptureSession_PerformanceIssue,
                    selectedItem != null ? selectedItem.CoreItem.HasEncodingError : MainWndStatus.Instance.CaptureSession_EncodingError,
                    selectedItem != null ? selectedItem.CoreItem.MetaWebId : -1,
                    selectedItem != null ? selectedItem.CoreItem.SessionId : null,
                    capSessionInfo != null ? capSessionInfo.SiteName : String.Empty,
                    capSessionInfo != null ? capSessionInfo.HelpSection_TipsAndTricks : GUIUtils.GetStringResource("SaveVideoDefaultSourceData_HelpSection_TipsAndTricks"),
                    capSessionInfo != null ? capSessionInfo.HelpSection_Failed : GUIUtils.GetStringResource("SaveVideoDefaultSourceData_HelpSection_Failed"),
                    videoDataModel.giveFeedback
                    );
            return dataModel;
        }

        protected ProblemHelpingDialogDataModel(bool isPerformanceIssue, bool isOtherError, int itemId, string sessionId,
                                                string siteName, string helpSection_TipsAndTricks, string helpSection_Failed, Action feedbackAction)
        {
            IsPerformanceIssue = isPerformanceIssue;
            // IsOtherError carries the item's HasEncodingError, or the main window's encoding
            // error flag.
            IsOtherError = isOtherError;
            ItemId = itemId;
            SessionId = sessionId;
            SiteName = siteName;
            HelpSection_TipsAndTricks = helpSection_TipsAndTricks;
            HelpSection_Failed = helpSection_Failed;
            FeedbackAction = feedbackAction;
        }

        public bool IsPerformanceIssue { get; protected set; }
        public bool IsOtherError { get; protected set; }

        public int ItemId { get; protected set; }
        public string SessionId { get; protected set; }

        public string SiteName { get; protected set; }

        public string HelpSection_TipsAndTricks { get; protected set; }
        public string HelpSection_Failed { get; protected set; }

        public Action FeedbackAction { get; protected set; }

        //Always show "Open Options" button if there is "performance issue" or "captured Ok but PC has some problems"
        public bool ShowOpenOptionsButton
        {
            get
            {
                // Only an encoding-type error without a performance issue hides the button; no
                // issue at all shows it.
                return IsPerformanceIssue || !IsOtherError;
            }
        }
    }

    public class ProblemHelpingDialogDataModel_DesignMode : ProblemHelpingDialogDataModel
    {
        /// <summary>
        /// Sample values with no issue or error, item id -1, null session id and no feedback
        /// action, so ShowOpenOptionsButton is true.
        /// </summary>
        public ProblemHelpingDialogDataModel_DesignMode()
            : base(false, false, -1, null, "SomeSource", "helpSection_TipsAndTricks", "helpSection_Failed", null)
        {

        }

    }
}
