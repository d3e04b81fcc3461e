/*
 * Value converter that builds the tooltip text for an item's apply-rule button from the reorganize
 * rules matching its files.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Windows.Data;
using MediaManager.Model;
using MediaManager.ViewModel;
using MediaManager;
using BelsaTra.Utils;
using CytaRo.MediaManager.Converters;
using MediaManager.ItemDisplay;

namespace CytaRo.ItemDisplay
{
    public class GetToolTipForApplyRuleButtonConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not an item display entry produce no tooltip.
            if (value is MoItemDisplayData item == false)
                return null;

            var mediaType = item.EditableData.MediaType.Value;

            if (mediaType != MediaTypes.Undefined)
            {
                var filesOfMediaType = item.Files.ToList();

                // Looks up a reorganize rule for each distinct device holding the item's files,
                // and Take(2) is enough to tell exactly one rule from several. Example: three
                // files on one device give one lookup and, if it finds a rule, a one-rule tooltip.
                var rules = filesOfMediaType.Select(f => f.Entity.Device).Distinct().Select(d => MoManager.Instance.ReorganizeManager.FindRule(d, mediaType, out _)).Distinct().NotNull().Take(2).ToList();

                if (rules.Count == 1)
                    return string.Format(GUIUtils.GetStringResource("ItemDisplay_ApplyRuleButton_ToolTip_OneRule_StringFormat"), mediaType.GetFriendlyName()) +
                        "\n" +
                        rules[0].Name + ".ext";
            }

            // Reached for an undefined media type, or when no rule or more than one distinct rule
            // matches.
            return GUIUtils.GetStringResource("ItemDisplay_ApplyRuleButton_ToolTip_MoreRules");
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
