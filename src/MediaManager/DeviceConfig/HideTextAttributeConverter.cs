/*
 * A multi-value converter that returns a localized message naming the attribute next to a
 * text-only attribute in a rule. values[0] must be the TextOnlyAttribute and values[1] the Rule
 * that contains it. The text attribute's index in RuleAttributes is found, and CheckRightAttribute
 * picks the neighbour to its right or left. A message is returned only when that neighbour is a
 * RuleAttribute; every other case returns null.
 */
using MediaManager.Reorganize;
using BelsaTra.Utils;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class HideTextAttributeConverter : IMultiValueConverter
    {
        /// <summary>
        /// The default of false checks the left neighbour (index - 1); true checks the right one
        /// (index + 1).
        /// </summary>
        public bool CheckRightAttribute { get; set; } = false;
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length >= 2)
            {
                if (values[0] is TextOnlyAttribute textOnlyAttribute)
                {
                    if (values[1] is global::MediaManager.Reorganize.Rule rule)
                    {
                        ObservableCollection<IRuleAttribute> ls = rule.RuleAttributes;
                        int textAttributeIndex = ls.IndexOf(textOnlyAttribute);
                        if (textAttributeIndex < 0)
                        {
                            //ignore the text attribute when there is no such attribute
                            return null;
                        }

                        // For attributes [Artist, " - ", Title] with the text at index 1, false
                        // picks index 0 (Artist) and true picks index 2 (Title). At either end the
                        // index is -1 or Count, which the range check rejects, so null is
                        // returned.
                        int checkRightAttributeIndex = CheckRightAttribute ? textAttributeIndex + 1 : textAttributeIndex - 1;
                        if (checkRightAttributeIndex >= 0 && checkRightAttributeIndex < ls.Count)
                        {
                            if (ls[checkRightAttributeIndex] is global::MediaManager.Reorganize.RuleAttribute ruleAttribute)
                            {
                                // The resource string is used as a composite format whose {0}
                                // receives the localized name of the neighbour's alias.
                                return string.Format(GUIUtils.GetStringResource("RuleEditor_TextAttributePopup_HideIfMissingAttribute_StringFormat"), RulesEditor_LocalizationHelper.GetFileAttributeName(ruleAttribute.Alias, false));
                            }

                        }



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
}
