/*
 * Converters that turn job types, jobs and job collections into display text, flags and Visibility
 * values. Text comes from ImprovementsHelperGUI, and flags come from JobTypes extension methods.
 * The multi-value converters accept an optional second binding holding ImprovementJobParent items
 * to select parent-specific wording. Most classes derive from the OneWay bases, so a null input
 * reaches them as the type's default value.
 */
using ImproveFiles;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace CytaRo.Converters
{
    public class ContextualImprovementJobToShortDescriptionConverter : OneWayMultiConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // first converter parameter [0] is always JobType value used to generate short description text
            JobTypes type;
            // An empty values array or a first value of another type gives Binding.DoNothing, so
            // the target keeps its previous text.
            if (values.FirstOrDefault() is JobTypes)
            {
                type = (JobTypes)values.FirstOrDefault();
            }
            else
            {
                return DoNothing();
            }

            // if second converter value is one of supported job parents, then output short description based on this parent
            var parents = values.ElementAtOrDefault(1) as IEnumerable<ImprovementJobParent>;

            if (parents == null)
                return ImprovementsHelperGUI.GetJobShortDescription(type);

            return ImprovementsHelperGUI.GetJobShortDescription(type, parents);
        }
    }

    public class ImprovementJobsToLongDescriptionConverter : OneWayMultiConverter<ImprovementJobCollection>
    {
        protected override object Convert(ImprovementJobCollection jobs, object parameter)
        {
            // Gives no text when there are no jobs or any validation error is present. Otherwise
            // descriptions are joined, e.g. two jobs give "A and B".
            if (jobs == null || jobs.Count == 0 || jobs.FirstValidationError != null)
                return null;

            return string.Join(" and ", jobs.Select(ImprovementsHelperGUI.GetJobLongDescription));
        }
    }

    public class ImprovementJobToStringConverter : OneWayBothConverter
    {
        /// <summary>
        /// The single-binding path never sees parents, so it always uses the plain description.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return GetDescription(value);
        }

        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var value = values.FirstOrDefault();
            var parents = values.ElementAtOrDefault(1) as IEnumerable<ImprovementJobParent>;

            // Of all job types, only CreateMusicVideo uses the parents, and only when they are
            // bound; every other case falls through to the plain description.
            if (value is IImproverParams p && p.Type == JobTypes.CreateMusicVideo && parents != null)
            {
                return ImprovementsHelperGUI.GetJobName(JobTypes.CreateMusicVideo, parents);
            }

            return GetDescription(value);
        }

        /// <summary>
        /// ImprovementJob is checked before IImproverParams; a value matching neither, including
        /// null, gives null.
        /// </summary>
        private static string GetDescription(object value) => value is ImprovementJob job ? ImprovementsHelperGUI.GetJobDescription(job) : value is IImproverParams param ? ImprovementsHelperGUI.GetJobDescription(param) : null;
    }

    public class ImprovementJobIsUltraFeatureConverter : OneWayConverter<JobTypes>
    {
        /// <summary>
        /// A null input arrives as default(JobTypes), the enum's zero value, so the flag is
        /// computed for that member.
        /// </summary>
        protected override object Convert(JobTypes type, object parameter) => type.IsUltraFeature();
    }

    public class ImprovementJobIsAiFeatureToVisibilityConverter : OneWayConverter<JobTypes>
    {
        /// <summary>
        /// Collapsed removes the element from layout entirely instead of reserving its space.
        /// </summary>
        protected override object Convert(JobTypes type, object parameter) => type.IsAiFeature() ? Visibility.Visible : Visibility.Collapsed;
    }

    public class ImprovementJobIsDebugOnlyTypeConverter : OneWayConverter<JobTypes>
    {
        protected override object Convert(JobTypes type, object parameter) => type.IsDebugOnlyJob();
    }

    public class ImprovementJobIsDebugOnlyTypeToVisibilityConverter : OneWayConverter<JobTypes>
    {
        protected override object Convert(JobTypes type, object parameter) => type.IsDebugOnlyJob() ? Visibility.Visible : Visibility.Collapsed;
    }

    public class GetJobCategoryConverter : OneWayConverter<JobTypes>
    {
        protected override object Convert(JobTypes value, object parameter) => value.GetCategory();
    }

    public class GetJobCategoryStringConverter : OneWayConverter<JobTypes>
    {
        protected override object Convert(JobTypes value, object parameter) => ImprovementsHelperGUI.GetCategoryText(value);
    }

}
