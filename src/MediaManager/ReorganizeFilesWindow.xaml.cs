/*
 * Asks the user how to reorganize a media collection. The window binds to the given message,
 * limits the rule combo box to the message's media type, and each button writes its choice back
 * into the message before closing with a true dialog result.
 */
using CytaRo.MediaManager.DeviceConfig;
using MediaManager;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.MediaManager {
    /// <summary>
    /// Interaction logic for ReorganizeFilesWindow.xaml
    /// </summary>
    public partial class ReorganizeFilesWindow : WPFDialog {
        /// <summary>
        /// The message is both the binding source and where the chosen result goes back to the
        /// caller.
        /// </summary>
        readonly ReorganizeCollectionMessage message;

        public ReorganizeFilesWindow(ReorganizeCollectionMessage message) {
            InitializeComponent();
            GUIUtils.SetWindowOwner_MainWnd(this);
            DataContext = message;
            this.message = message;
            RulesComboBox.RuleType = MediaTypeToRuleTypeConverter.MediaTypeToRuleType(message.MediaType);
        }

        private void ApplyCurrentRule_Click(object sender, RoutedEventArgs e) {
            message.Result = ReorganizeCollectionMessage.DialogResult.ApplyCurrentRule;
            CloseWindow(true);
        }

        /// <summary>
        /// Both buttons pass true, so the caller learns which option was picked from
        /// message.Result, not from the dialog result.
        /// </summary>
        private void ApplyDifferentRule_Click(object sender, RoutedEventArgs e) {
            message.Result = ReorganizeCollectionMessage.DialogResult.ApplyDifferentRule;
            CloseWindow(true);
        }

        void CloseWindow(bool dialogResult) {
            // Close runs only when DialogResult reads back a value after this assignment.
            DialogResult = dialogResult;
            if (DialogResult.HasValue) {
                Close();
            }
        }
    }
}
