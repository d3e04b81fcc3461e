/*
 * WPF support for a combo box that picks a rule by name. Converters turn a bound name into a Rule
 * and back, build localized display text, filter the rule list by rule type and map media types to
 * rule types. A template selector renders rules, group headers and the add/edit entry differently.
 * The RulesComboBox control keeps group headers and the add/edit entry from staying selected,
 * opens a configuration dialog, and runs clone, edit, hide and delete menu commands against
 * RuleCollection.Instance, saving the collection after hide and delete.
 */
using MediaManager.Model;
using MediaManager.DeviceConfig;
using MediaManager.Reorganize;
using BelsaTra.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class GetRuleNameConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Rule rule))
                return null;

            // Custom rules show their stored name unchanged.
            if (rule.IsCustom)
                return rule.Name;

            if (rule.IsGroup)
            {
                // Group names are matched as fixed English keys and swapped for localized
                // resources; an unknown group name yields null.
                switch(rule.Name)
                {
                    case "FLAT FOLDER RULES":
                        return GUIUtils.GetStringResource("RuleEditor_GroupName_FlatFolder");
                    case "RULES WITH SUBFOLDERS":
                        return GUIUtils.GetStringResource("RuleEditor_GroupName_WithSubfolders");
                    case "CUSTOM RULES":
                        return GUIUtils.GetStringResource("RuleEditor_GroupName_Custom");
                    default:
                        return null;
                }
            }
            // Each word token goes through the localization helper, and the non-word characters
            // and 'x' characters after it are kept as they are. For "Artist - Album", "Artist" and
            // "Album" are looked up, and " - " is copied through.
            return Regex.Replace(rule.Name, @"(\w+)((?:\W|x)*)", m =>
            {
                return RulesEditor_LocalizationHelper.GetFileAttributeName(m.Groups[1].Value, true) + m.Groups[2].Value;
            });
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    public class GetFileAttributeNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string valueAsString)
                return RulesEditor_LocalizationHelper.GetFileAttributeName(valueAsString, false);

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    public partial class RulesComboBox : UserControl
    {
        /// <summary>
        /// Binds two-way by default, so picking a rule writes its name back to the bound source.
        /// </summary>
        public static readonly DependencyProperty RuleNameProperty =
            DependencyProperty.Register(nameof(RuleName), typeof(string), typeof(RulesComboBox),
                new FrameworkPropertyMetadata((string)null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The default All leaves the list unfiltered in GetRulesConverter.
        /// </summary>
        public static readonly DependencyProperty RuleTypeProperty =
            DependencyProperty.Register(nameof(RuleType), typeof(RuleTypes), typeof(RulesComboBox), new PropertyMetadata(RuleTypes.All));

        public RulesComboBox()
        {
            InitializeComponent();
        }
        public string RuleName
        {
            get => (string)GetValue(RuleNameProperty);
            set => SetValue(RuleNameProperty, value);
        }

        public RuleTypes RuleType
        {
            get => (RuleTypes)GetValue(RuleTypeProperty);
            set => SetValue(RuleTypeProperty, value);
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            // The added item may be a Rule or the add/edit entry, so it is read as object.
            var selection = e.AddedItems.OfType<object>().FirstOrDefault();
            // The previously selected rule, or null if there was none.
            var removedItem = e.RemovedItems.OfType<Rule>().FirstOrDefault();

            switch (selection)
            {
                case Rule rule:
                    if (rule.IsGroup)
                    {
                        // Group headers cannot stay selected, so the previous selection is
                        // restored.
                        comboBox.SelectedItem = removedItem;
                    }
                    break;

                case DeviceEditorVm.AddEditItem addEditItem:
                    // The add/edit entry acts as a command: the selection is reverted, and the
                    // previous rule, which may be null, is opened in the dialog.
                    comboBox.SelectedItem = removedItem;
                    OnConfigRule(removedItem);
                    break;
            }
        }

        private void Clone_Click(object sender, RoutedEventArgs e)
        {
            var rule = GetRule(sender);
            // Builds a name from the clone format string, then makes it unique among the custom
            // rule names.
            var proposedName = string.Format(GUIUtils.GetStringResource("TabPlaylists_ProposedName_Clone_StringFormat"), rule.Name);
            proposedName = NameHelper.GetProposedName(proposedName, RuleCollection.Instance.CustomRules.Select(r => r.Name), false);

            // The dialog edits a copy, so the original rule is untouched unless the dialog saves.
            var ruleClone = rule.Clone;
            ruleClone.Name = proposedName;
            OnConfigRule(ruleClone);
        }

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            // Editing also works on a clone, for the same reason.
            OnConfigRule(GetRule(sender).Clone);
        }

        private void OnConfigRule(Rule clone)
        {
            var configRule = new ConfigRuleDialog(clone);
            if (configRule.ShowDialog() == true)
            {
                // After OK, the dialog's chosen rule is looked up by name in the collection. If
                // the lookup finds nothing, RuleName becomes null.
                if (configRule.Vm.SelectedRule != null)
                    RuleName = RuleCollection.Instance[configRule.Vm.SelectedRule?.Name]?.Name;// select newly created rule
            }
        }

        private void Hide_Click(object sender, RoutedEventArgs e)
        {
            RuleCollection.Instance.Hide(GetRule(sender));
            // Saving right after hiding persists the change.
            RuleCollection.Save();
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            var rule = GetRule(sender);
            // The rule is removed and saved only when the user confirms.
            if (ConfigRuleDialog.AskUserToDeleteRule(rule))
            {
                RuleCollection.Instance.Remove(rule);
                RuleCollection.Save();
            }
        }

        private Rule GetRule(object sender)
        {
            // Returns null when the sender is not a command menu item or its related item is not a
            // Rule.
            return (sender as BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem)?.FirstRelatedItem as Rule;
        }
    }

    
    public class GetRuleByNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A name with no matching rule, or a non-string value, goes to the collection indexer
            // as is.
            return RuleCollection.Instance[value as string];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rule = value as Rule;
            // Non-Rule values, such as the add/edit entry, return Binding.DoNothing, so the bound
            // name is left unchanged.
            if (rule != null)
                return rule.Name;
            else
                return Binding.DoNothing;
        }
    }

    public class RuleTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RuleTemplate { get; set; }
        public DataTemplate GroupTemplate { get; set; }
        public DataTemplate NewRuleTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if(item is Rule ruleItem)
            {
                // Ordinary rules and group headers share the Rule type, and IsGroup chooses
                // between their templates.
                if (!ruleItem.IsGroup)
                    return RuleTemplate;
                else
                    return GroupTemplate;
            }
            else if(item is DeviceEditorVm.AddEditItem)
            {
                return NewRuleTemplate;
            }
            // Any other item falls back to the default selection.
            return base.SelectTemplate(item, container);
        }
    }

    public class GetRulesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects values[0] to be the rule list and values[1] a RuleTypes value; otherwise it
            // returns null.
            if (values.Length >= 2)
            {
                var rules = values[0] as IList;
                if (rules != null)
                {
                    var ruleType = values[1];
                    if (ruleType is RuleTypes type)
                    {
                        // A new view is created on each call, so the filter applies only to this
                        // view and not to the list itself. The add/edit entry always passes. With
                        // All, every item passes. Otherwise a rule passes only when its Type flags
                        // include the requested type.
                        var ruleView = new ListCollectionView(rules)
                        {
                            Filter = o => o is DeviceEditorVm.AddEditItem || type == RuleTypes.All || o is Rule rule && rule.Type.HasFlag(type)
                        };
                        return ruleView;
                    }
                }
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class MediaTypeToRuleTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MediaTypes mediaType)
            {
                return MediaTypeToRuleType(mediaType);
            }
            // Values that are not a MediaTypes fall back to All, meaning no filtering.
            return RuleTypes.All;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public static RuleTypes MediaTypeToRuleType(MediaTypes mediaType)
        {
            switch (mediaType)
            {
                // Movie maps to All, so every rule is offered.
                case MediaTypes.Movie: return RuleTypes.All;
                // Other media types map to Music if IsMusic reports true, otherwise to Video.
                default: return mediaType.IsMusic() ? RuleTypes.Music : RuleTypes.Video;
            }
        }
    }
}
