/*
 * Dialog that asks for a name and keeps the OK button's enabled state in step with the typed text.
 * The text is checked against three things: it is non-empty, it differs from the name present at
 * load unless the initial name is allowed, and it is not already in ExistingNames. The check runs
 * again when CurrentName or AllowInitialName changes and once more on Loaded. The starting name
 * must be set before the window loads so it is captured as the initial name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for NameDialog.xaml
    /// </summary>
    public partial class NameDialog : WPFDialog
    {
        /// <summary>
        /// Stays null until Loaded copies CurrentName into it, so any earlier check compares
        /// against null.
        /// </summary>
        string initialName;
        public NameDialog()
        {
            InitializeComponent();
            BelsaTra.Utils.GUIUtils.SetWindowOwner_MainWnd(this);
        }

        #region CurrentName
        public static readonly DependencyProperty CurrentNameProperty = DependencyProperty.Register("CurrentName", typeof(string), typeof(NameDialog), new PropertyMetadata(null, (d, e) => (d as NameDialog).OnUpdateIsValid()));
        public string CurrentName { get => (string)GetValue(CurrentNameProperty); set => SetValue(CurrentNameProperty, value); }
        /// <summary>
        /// Only the ExistingNames match trims CurrentName; the initial-name match does not. Both
        /// ignore case. Example: " Rock " with ExistingNames containing "rock" disables OK, yet "
        /// Rock " against an initial "Rock" counts as a different name.
        /// </summary>
        void OnUpdateIsValid() => IsOkButtonEnabled = !string.IsNullOrEmpty(CurrentName) && (AllowInitialName || !string.Equals(CurrentName, initialName, System.StringComparison.CurrentCultureIgnoreCase)) && !(ExistingNames?.Any(n => string.Equals(n, CurrentName.Trim(), System.StringComparison.CurrentCultureIgnoreCase)) ?? false);
        #endregion

        #region Description
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(NameDialog));
        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }
        #endregion

        #region ExistingNames
        public static readonly DependencyProperty ExistingNamesProperty = DependencyProperty.Register("ExistingNames", typeof(IEnumerable<string>), typeof(NameDialog));
        public IEnumerable<string> ExistingNames { get => (IEnumerable<string>)GetValue(ExistingNamesProperty); set => SetValue(ExistingNamesProperty, value); }
        #endregion

        #region AllowInitialName

        /// <summary>
        /// Defaults to true, so leaving the name unchanged is accepted unless a caller turns this
        /// off.
        /// </summary>
        public static readonly DependencyProperty AllowInitialNameProperty = DependencyProperty.Register("AllowInitialName", typeof(bool), typeof(NameDialog), new PropertyMetadata(true, (d,e)=>(d as NameDialog).OnUpdateIsValid()));
        public bool AllowInitialName { get => (bool)GetValue(AllowInitialNameProperty); set => SetValue(AllowInitialNameProperty, value); }
        #endregion

        private void WPFWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Must come before the check on the next lines, which re-runs validation so that an
            // unchanged name is rejected when AllowInitialName is false.
            initialName = CurrentName;
            NameTextBox.Focus();
            OnUpdateIsValid();
        }

        /// <summary>
        /// Queues SelectAll on the dispatcher so the whole name is selected after the focus event
        /// has finished.
        /// </summary>
        private void NameTextBox_GotFocus(object sender, RoutedEventArgs e) => UIDispatcher.BeginInvoke(() => NameTextBox.SelectAll());
        
    }
}
