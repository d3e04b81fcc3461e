/*
 * Edits a collection of rules in a dialog whose data context is a ConfigRuleVm. The constructor
 * can preselect a rule, and adds it to the collection first if it is absent. Command menu handlers
 * show, hide, clone or delete the rule attached to the clicked menu item, and a click on the
 * new-rule element creates a rule. Clone and new both pick a name not used by any custom rule
 * before adding. Confirming with OK runs the base dialog's OK handling first and then the view
 * model's own.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents.TaskDialogs;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TaskDialogCommonButtons = TaskDialogInterop.TaskDialogCommonButtons;
using TaskDialogSimpleResult = TaskDialogInterop.TaskDialogSimpleResult;
using MediaManager.Reorganize;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.DeviceConfig
{
    public partial class ConfigRuleDialog : WPFDialog
    {
        public ConfigRuleDialog(Rule rule)
        {
            this.InitializeComponent();

            this.SetWindowOwner_MainWnd();

            // A null rule leaves whatever selection the view model already holds.
            if (rule == null) return;

            if (!Vm.RuleCollection.Contains(rule)) Vm.RuleCollection.Add(rule, true);
            // The selection is looked up by name in the collection, so it is the stored entry with
            // that name, which need not be the instance passed in.
            Vm.SelectedRule = Vm.RuleCollection[rule.Name];
        }

        /// <summary>
        /// Null whenever the DataContext is anything other than a ConfigRuleVm.
        /// </summary>
        public global::MediaManager.DeviceConfig.ConfigRuleVm Vm => DataContext as global::MediaManager.DeviceConfig.ConfigRuleVm;

        private void WPFWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once the window has loaded, so the rule preselected in the constructor can be
            // scrolled into view in the list.
            if (Vm.SelectedRule != null) RulesListBox.ScrollIntoView(Vm.SelectedRule);
        }

        protected override void OnOk()
        {
            base.OnOk();
            Vm.OnOk();
        }

        private void WPFDialog_LeftButtonClick(object sender, EventArgs e)
        {
            // Raises the standard Help command with the clicked button as its target, so whichever
            // Help binding handles it up the element tree responds.
            System.Windows.Input.ApplicationCommands.Help.Execute(null, sender as Button);
        }

        private void Show_Click(object sender, RoutedEventArgs e)
        {
            GetRule(sender).IsHidden = false;
        }

        private void Hide_Click(object sender, RoutedEventArgs e)
        {
            GetRule(sender).IsHidden = true;
        }

        private void Clone_Click(object sender, RoutedEventArgs e)
        {
            Rule oldRule = GetRule(sender);
            // The localized format receives the source rule's name, and the helper then adjusts it
            // until it differs from every custom rule name.
            var proposedName = string.Format(GUIUtils.GetStringResource("TabPlaylists_ProposedName_Clone_StringFormat"), oldRule.Name);
            proposedName = NameHelper.GetProposedName(proposedName, Vm.RuleCollection.CustomRules.Select(r => r.Name), false);
            var rule = oldRule.Clone;
            rule.Name = proposedName;
            Vm.RuleCollection.Add(rule, true);
            RulesListBox.SelectedItem = rule;
            RulesListBox.ScrollIntoView(rule);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            Rule rule = GetRule(sender);
            if (AskUserToDeleteRule(rule)) Vm.RuleCollection.Remove(rule);
        }

        private void NewRule_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            string proposedName = GUIUtils.GetStringResource("RuleEditor_NewRule_ProposedName");
            proposedName = NameHelper.GetProposedName(proposedName, Vm.RuleCollection.CustomRules.Select(r => r.Name), false);
            // New rules start as RMS normalization rules and are validated before they are added
            // and selected.
            var rule = new Rule(RuleTypes.NormalizeByRms, proposedName);
            rule.Validate(true);
            Vm.RuleCollection.Add(rule, true);
            RulesListBox.SelectedItem = rule;
        }

        /// <summary>
        /// Returns true only when the user picks Yes; any other result keeps the rule.
        /// </summary>
        public static bool AskUserToDeleteRule(Rule rule) => TaskDialog.Show(new TaskDialogOptions
        {
            Title = GUIUtils.GetStringResource("RuleEditor_DeleteRule"),
            MainInstruction = string.Format(GUIUtils.GetStringResource("RuleEditor_DeleteConfirmStringFormat"), rule.Name),
            CommonButtons = TaskDialogCommonButtons.YesNo,
        }).Result == TaskDialogSimpleResult.Yes;

        /// <summary>
        /// Yields the rule carried as the menu item's first related item. It is null when the
        /// sender is not a command menu item or that item is not a Rule.
        /// </summary>
        private Rule GetRule(object sender) => ((sender as CommandMenuItem)?.FirstRelatedItem as Rule);
    }
}
