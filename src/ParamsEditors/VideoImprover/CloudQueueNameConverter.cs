/*
 * Turns a cloud queue name into a localized display name, both as a binding converter and as a
 * static helper that code can call directly.
 */
using System;
using CytaRo.Converters;
using BelsaTra.Utils;

namespace CytaRo.ParamsEditors.VideoImprover
{
    public class CloudQueueNameConverter : Converters.OneWayConverter<string>
    {
        protected override object Convert(string queueName, object parameter)
        {
            return GetLocalizedName(queueName);
        }

        public static string GetLocalizedName(string queueName)
        {
            // Same rule as the description converter: only an exact "premium" gives the AI-credits
            // name, and null or anything else gives the free name.
            var id = queueName == "premium" ? "CloudProcessing_Queue_AICredits_Name" : "CloudProcessing_Queue_Free_Name";
            return GUIUtils.GetStringResource(id);
        }
    }
}
