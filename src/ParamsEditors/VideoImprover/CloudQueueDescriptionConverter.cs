/*
 * Turns a cloud queue name into a localized description for one-way bindings.
 */
using CytaRo.Converters;
using BelsaTra.Utils;

namespace CytaRo.ParamsEditors.VideoImprover
{
    public class CloudQueueDescriptionConverter : Converters.OneWayConverter<string>
    {
        protected override object Convert(string queueName, object parameter)
        {
            // This is an exact, case-sensitive match: only "premium" picks the AI-credits text,
            // and null or any other name gets the free-queue text.
            var id = queueName == "premium" ? "CloudProcessing_Queue_AICredits_Description" : "CloudProcessing_Queue_Free_Description";
            return GUIUtils.GetStringResource(id);
        }
    }
}
