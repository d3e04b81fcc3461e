/*
 * Drives a test session of the dialog API from a window. The constructor fills the selectors,
 * applies the current session's server and checks every built-in license key. The selectors
 * cascade downward: a view refills the product list, a product refills the registration types, and
 * a registration type writes the matching key into the shared MessagingTestToolLicenseManager
 * singleton. Start builds a session from that manager and locks the selectors until Stop. A
 * staging panel, enabled once a server is accepted, adds and removes machine UUIDs for the current
 * stage and scope.
 */
namespace CytaRo {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using jData;

    using ManagedInterfaces;

    using TormeraComponents;
    using TormeraComponents.TormeraServerAPI;
    using TormeraComponents.TormeraSessions;

    using ManagedConfig;

    using Utils;

    public partial class DialogAPITestToolWindow : Window {
        /// <summary>
        /// The shared singleton manager: the selectors write the view, product, registration type
        /// and key into it, and DialogAPI receives it when Start is clicked.
        /// </summary>
        private MessagingTestToolLicenseManager testLicenseManager = null;
        /// <summary>
        /// Stage used by every staging call; setStageButton_Click replaces it.
        /// </summary>
        private string stage = "dev";
        private string scope = "dialogapi";
        /// <summary>
        /// Serves both as the displayed app version and as the prefix that license versions must
        /// match in isSameLicense.
        /// </summary>
        private int currentVersion = 2019;
        /// <summary>
        /// Key used in place of the per-product key while the gold subscription box is checked.
        /// </summary>
        private string goldLicenseKey = "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX";
        /// <summary>
        /// Counts the non-empty built-in keys that testInternalLicenseKeys examined.
        /// </summary>
        private int count = 0;
        public DialogAPITestToolWindow() {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this.testLicenseManager = MessagingTestToolLicenseManager.Instance;
            TormeraInfo ai = TormeraInfo.Instance;
            // The fixed version is both shown and pushed into TormeraInfo, e.g. 2019 becomes
            // "2019.0.0.0".
            this.tormeraVersionTextBlock.Text = ai.AppVersion = this.currentVersion.ToString() + ".0.0.0";
            this.languageComboBox.ItemsSource = TormeraInfo.Instance.AvailableLanguages;
            // The selection is set before the handler is attached, so this first assignment does
            // not write Language back.
            this.languageComboBox.SelectedItem = TormeraInfo.Instance.Language;
            this.languageComboBox.SelectionChanged += this.LanguageComboBox_SelectionChanged;
            this.tormeraViewComboBox.SelectionChanged += this.tormeraViewComboBox_SelectionChanged;
            this.productIdComboBox.SelectionChanged += this.productIdComboBox_SelectionChanged;
            this.registrationTypeComboBox.SelectionChanged += this.registrationTypeComboBox_SelectionChanged;
            // The handlers are already attached, so selecting index 0 here cascades through
            // products and registration types down to the license text box.
            this.refreshTormeraViewComboBox();
            this.clientUUIDTextBox.Text = TormeraInfo.Instance.GetUUID();
            this.stageTextBox.Text = this.stageTextBlock.Text = this.stage;
            // Passes false so that no message box appears at startup; with no current session the
            // `?.` yields null, which setServer treats like an empty server.
            this.setServer(TormeraServerBaseAPI.GetCurrentSession()?.TormeraServer, false);
            this.testInternalLicenseKeys();
        }
        private void LanguageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            TormeraInfo.Instance.Language = this.languageComboBox.SelectedItem as string;
        }
        /// <summary>
        /// Matches product and registration type exactly and requires licensedVersion to begin with
        /// the text of currentVersion. For example, a licensedVersion of "2019.1" matches 2019 and
        /// "2018.3" does not.
        /// </summary>
        private bool isSameLicense(LicenseInfo li, TormeraProductId product, TormeraRegistrationType regType, int version) {
            return (product == li.productId && regType == li.regType && li.licensedVersion.StartsWith(this.currentVersion.ToString()));
        }
        /// <summary>
        /// Tries every product and registration type pair and skips pairs without a built-in key. A
        /// key that cannot be parsed, or that parses to a different product, type or version, shows
        /// one error box for that pair.
        /// </summary>
        private void testInternalLicenseKeys() {
            foreach (TormeraProductId p in Enum.GetValues(typeof(TormeraProductId))) {
                foreach (TormeraRegistrationType r in Enum.GetValues(typeof(TormeraRegistrationType))) {
                    string lk = MessagingTestToolLicenseManager.getLicenseKey(p, r);
                    if (!string.IsNullOrEmpty(lk)) {
                        this.count++;
                        LicenseInfo li = LicenseValidator.Instance.extractLicenseInfo(lk);
                        if (li == null) {
                            MessageBox.Show("INTERNAL ERROR: invalid license key for " + p.ToString() + "_" + r.ToString() + "_" + this.currentVersion.ToString());
                        } else {
                            if (!this.isSameLicense(li, p, r, this.currentVersion)) {
                                MessageBox.Show("INTERNAL ERROR: wrong license key for " + p.ToString() + "_" + r.ToString() + "_" + this.currentVersion.ToString() + "\n => it is a key for " + li.productId.ToString() + "_" + li.regType.ToString() + "_" + li.licensedVersion.ToString());
                            }
                        }
                    }
                }
            }
        }
        private void refreshTormeraViewComboBox() {
            // Assigning new items and then index 0 raises SelectionChanged, which rebuilds the
            // product list.
            this.tormeraViewComboBox.ItemsSource = MessagingTestToolLicenseManager.getValidViewsForVersion();
            this.tormeraViewComboBox.SelectedIndex = 0;
        }
        private void tormeraViewComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // SelectedItem is null while the list is empty or has no selection, and the stored
            // view then stays unchanged.
            if (this.tormeraViewComboBox.SelectedItem != null) {
                this.testLicenseManager.tormeraView = (TormeraViewType)this.tormeraViewComboBox.SelectedItem;

                List<TormeraProductId> validProducts = MessagingTestToolLicenseManager.getValidProductsForView(this.testLicenseManager.tormeraView);

                this.productIdComboBox.ItemsSource = validProducts;
                if (validProducts != null && validProducts.Count > 0) {
                    this.productIdComboBox.IsEnabled = true;
                    // Passing through -1 ensures that setting 0 raises SelectionChanged even when
                    // the first item was already selected, so the registration types are rebuilt
                    // for the new view.
                    if (this.productIdComboBox.SelectedIndex == 0)
                        this.productIdComboBox.SelectedIndex = -1;
                    this.productIdComboBox.SelectedIndex = 0;
                } else {
                    // With no products for the view, the box is disabled and the manager keeps its
                    // previous product.
                    this.productIdComboBox.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Runs even when nothing is selected, for example at the -1 step. In that case the
        /// previous product is kept, but the registration list is still rebuilt, because it depends
        /// only on the view.
        /// </summary>
        private void productIdComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (this.productIdComboBox.SelectedItem != null) {
                this.testLicenseManager.currentProductId = (TormeraProductId)this.productIdComboBox.SelectedItem;
            }
            this.registrationTypeComboBox.ItemsSource = MessagingTestToolLicenseManager.getValidRegistrationTypes(this.testLicenseManager.tormeraView);
            // Uses the same -1 step so that setting 0 always reaches
            // registrationTypeComboBox_SelectionChanged and refreshes the key.
            if (this.registrationTypeComboBox.SelectedIndex == 0)
                this.registrationTypeComboBox.SelectedIndex = -1;
            this.registrationTypeComboBox.SelectedIndex = 0;
        }
        private void registrationTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // The -1 step leaves SelectedItem null, so the key is refreshed only once a real type
            // is selected.
            if (this.registrationTypeComboBox.SelectedItem != null) {
                this.testLicenseManager.currentRegType = (TormeraRegistrationType)this.registrationTypeComboBox.SelectedItem;
                this.refreshLicenseTextBox();
            }
        }
        private void goldSubscriptionCheckBox_Click(object sender, RoutedEventArgs e) {
            this.refreshLicenseTextBox();
        }
        /// <summary>
        /// The gold checkbox takes priority. A null IsChecked counts as unchecked. The chosen key
        /// goes to both the text box and the manager.
        /// </summary>
        private void refreshLicenseTextBox() {
            string licenseKey = this.goldSubscriptionCheckBox.IsChecked.GetValueOrDefault(false) ?
                this.goldLicenseKey :
                MessagingTestToolLicenseManager.getLicenseKey(this.testLicenseManager.currentProductId, this.testLicenseManager.currentRegType);
            this.testLicenseManager.CurrentLicenseKey = this.licenseKeyTextBox.Text = licenseKey;
        }
        /// <summary>
        /// Replaces the text box content with the clipboard text and parses it. If the text is
        /// invalid or belongs to another product, type or version, the key for the current
        /// selection is restored.
        /// </summary>
        private void pasteLicenseButton_Click(object sender, RoutedEventArgs e) {
            this.licenseKeyTextBox.Clear();
            this.licenseKeyTextBox.Paste();
            LicenseInfo li = LicenseValidator.Instance.extractLicenseInfo(this.licenseKeyTextBox.Text);
            if (li != null) {
                if (li.isAbo) {
                    // Setting IsChecked in code raises Checked but not Click, so the pasted
                    // subscription key stays in the text box and CurrentLicenseKey is not changed
                    // here.
                    this.goldSubscriptionCheckBox.IsChecked = true;
                } else {
                    if (this.isSameLicense(li, this.testLicenseManager.currentProductId, this.testLicenseManager.currentRegType, this.currentVersion)) {
                        this.testLicenseManager.CurrentLicenseKey = li.licenseKey;

                    } else {
                        MessageBox.Show("Wrong license key in clipboard (" + li.productId.ToString() + "_" + li.regType.ToString() + "_" + li.licensedVersion.ToString());
                        this.refreshLicenseTextBox();
                    }
                }
            } else {
                MessageBox.Show("INVALID LICENSE KEY IN CLIPBOARD");
                this.refreshLicenseTextBox();
            }
        }
        /// <summary>
        /// The session is created first with the stored server, then partner id and UUID are
        /// copied. DialogAPI is initialized with the manager before reporting, and startup is
        /// marked over only after the buy-now display is enabled.
        /// </summary>
        private void startButton_Click(object sender, RoutedEventArgs e) {
            // The server comes from the value setServer saved after EditorialAPI accepted it.
            TormeraSession.Instance.createNewSessionForTestingTool(CommonConfig.Instance.MessagingTestTool_Server);
            ConfigUpdate.Instance.PartnerId = this.partnerIdTextBox.Text.Trim();
            ConfigUpdate.Instance.uuid = this.clientUUIDTextBox.Text.Trim();
            Dialog_API.DialogAPI.Instance.initializeTestingToolSession(this.testLicenseManager);
            Dialog_API.DialogAPI.Instance.ReportToServer(Dialog_API.ciReason.VERSION_COMPATIBILITY);
            this.testLicenseManager.showBuyNowForTestTool(true);

            Dialog_API.DialogAPI.Instance.SetStartupOver();

            this.updateControlsEnableState(true);
        }
        private void stopButton_Click(object sender, RoutedEventArgs e) {
            Dialog_API.DialogAPI.Instance.TormeraIsClosing(false);
            this.testLicenseManager.showBuyNowForTestTool(false);
            this.updateControlsEnableState(false);
        }
        private void pollButton_Click(object sender, RoutedEventArgs e) {
            // Saves the manager to the registry and then inverts the flag, so each click changes
            // its value rather than setting it.
            this.testLicenseManager.saveToRegistry();
            CommonConfig.Instance.MessagingTestTool_PollNotifierFlag = !CommonConfig.Instance.MessagingTestTool_PollNotifierFlag;
        }
        /// <summary>
        /// Poll and Stop are usable only during a session; every control that configures the
        /// session is locked while one runs.
        /// </summary>
        private void updateControlsEnableState(bool sessionStarted) {
            this.buttonSetServer.IsEnabled = !sessionStarted;
            this.buttonStart.IsEnabled = !sessionStarted;
            this.buttonPoll.IsEnabled = this.buttonStop.IsEnabled = sessionStarted;
            this.tormeraServerTextBox.IsEnabled = !sessionStarted;
            this.tormeraViewComboBox.IsEnabled = this.productIdComboBox.IsEnabled = this.registrationTypeComboBox.IsEnabled = !sessionStarted;
            this.partnerIdTextBox.IsEnabled = this.clientUUIDTextBox.IsEnabled = !sessionStarted;
            this.goldSubscriptionCheckBox.IsEnabled = this.pasteLicenseButton.IsEnabled = !sessionStarted;
        }
        private void addUUIDButton_Click(object sender, RoutedEventArgs e) {
            string machineUUID = this.clientUUIDTextBox.Text.Trim();
            // Blank or whitespace-only UUIDs are ignored after trimming.
            if (!string.IsNullOrEmpty(machineUUID)) {
                EditorialAPI.addStageMachines(this.stage, this.scope, new List<string> { machineUUID });
                this.refreshStagedMachines();
            }
        }
        private void removeFromAllStagesButton_Click(object sender, RoutedEventArgs e) {
            string machineUUID = this.clientUUIDTextBox.Text.Trim();
            if (!string.IsNullOrEmpty(machineUUID)) {
                // Passes string.Empty as the stage instead of the current stage value; the scope
                // stays the same.
                EditorialAPI.removeStagedMachines(string.Empty, this.scope, new List<string>() { machineUUID });
                this.refreshStagedMachines();
            }

        }
        private void removeUUIDButton_Click(object sender, RoutedEventArgs e) {
            // Sends every selected string item, which is an empty list when nothing is selected.
            EditorialAPI.removeStagedMachines(this.stage, this.scope, this.stagedMachinesListBox.SelectedItems.OfType<string>().ToList());
            this.refreshStagedMachines();
        }
        private void refreshStagedMachines() {
            this.stagedMachinesListBox.ItemsSource = EditorialAPI.getStagedMachines(this.stage, this.scope);
        }
        private void stagedMachinesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Remove is enabled only while at least one staged machine is selected.
            this.removeUUIDButton.IsEnabled = (this.stagedMachinesListBox.SelectedItem != null);
        }
        private void setStageButton_Click(object sender, RoutedEventArgs e) {
            // The trimmed text is accepted without checks, including an empty stage.
            this.stage = this.stageTextBox.Text.Trim();
            this.stageTextBlock.Text = this.stage;
            this.refreshStagedMachines();
        }
        private void refreshStagedMachinesButton_Click(object sender, RoutedEventArgs e) {
            this.refreshStagedMachines();
        }
        private void setServerButton_Click(object sender, RoutedEventArgs e) {
            this.setServer(this.tormeraServerTextBox.Text.Trim(), true);
        }
        private void setServer(string server, bool displayErrorMessage) {
            if (!string.IsNullOrEmpty(server)) {
                if (!server.StartsWith("http"))
                    server = "https://" + server;
                if (EditorialAPI.setStagingServer(server)) {
                    CommonConfig.Instance.MessagingTestTool_Server = server;
                    this.stagingControls.IsEnabled = true;
                    this.tormeraServerTextBlock.Text = server;
                    this.refreshStagedMachines();
                    return;
                }
            }
            // An empty or rejected server leaves the staging controls as they were. A message
            // appears only when requested, as for the button.
            if (displayErrorMessage)
                MessageBox.Show("Wrong server '" + server + "!");
        }
    }
}
