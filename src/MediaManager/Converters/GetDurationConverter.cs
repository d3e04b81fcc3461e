/*
 * Formats TimeSpans as short duration text for bindings. GetDurationConverter uses a compact clock
 * style. AdaptiveTimeConverter replaces short spans with a below-limit label.
 * GetPlaylistDurationConverter also accepts raw seconds as double or int and uses a spaced unit
 * style, optionally after rounding to a step that grows with the length.
 */
using System;
using CytaRo.Converters;

namespace CytaRo.MediaManager.Converters
{
    public class GetDurationConverter : OneWayConverter<TimeSpan>
    {
        protected override object Convert(TimeSpan duration, object parameter) => ToString(duration);

        public static string ToString(TimeSpan duration)
        {
            // Zero yields empty text. Examples: 4 min 7 s gives 4:07, 2 h 5 min gives 2h05, and 1
            // day 3 h 9 min gives 1d03h09.
            if (duration == TimeSpan.Zero)
                return "";
            if (duration.TotalHours < 1)
                return $"{duration.Minutes}:{duration.Seconds:00}";
            if (duration.TotalDays < 1)
                return $"{duration.Hours}h{duration.Minutes:00}";
            return $"{duration.Days}d{duration.Hours:00}h{duration.Minutes:00}";
        }
    }

    public class AdaptiveTimeConverter : GetDurationConverter
    {
        private const string lessFormat = "< {0}s";

        public int TimeLimitInSeconds { get; set; }

        protected override object Convert(TimeSpan duration, object parameter) => TimeSpanToString(duration);

        private string TimeSpanToString(TimeSpan duration)
        {
            // With TimeLimitInSeconds set to 10, a 7-second span shows as "< 10s"; a limit of 0 or
            // less turns this off.
            return TimeLimitInSeconds > 0 && duration.TotalSeconds <= TimeLimitInSeconds ?
                string.Format(lessFormat, TimeLimitInSeconds) : GetDurationConverter.ToString(duration);
        }
    }

    public class GetPlaylistDurationConverter : OneWayConverter<TimeSpan>
    {
        public bool UseRounding { get; set; }

        protected override bool TryGetValue(object obj, out TimeSpan value)
        {
            if (obj is double seconds)
            {
                value = TimeSpan.FromSeconds(seconds);
                return true;
            }
            if (obj is int iSeconds)
            {
                value = TimeSpan.FromSeconds(iSeconds);
                return true;
            }
            // Anything else is left to the base class.
            return base.TryGetValue(obj, out value);
        }
        protected override object Convert(TimeSpan duration, object parameter)
        {
            return !UseRounding ? ToString(duration) : ToStringRounded(duration);
        }

        public static string ToStringRounded(TimeSpan duration)
        {
            if (duration == TimeSpan.Zero)
                return "0s";

            duration = Round(duration);
            // Spans of half a second or less, and negative spans, round to zero and show as ~0s.
            // Other spans get a ~ prefix, and spans of a day or more drop the minutes.
            return duration == TimeSpan.Zero ? "~0s" : "~" + ToString(duration, false);
        }

        public static string ToString(TimeSpan duration, bool accurate = true)
        {
            if (duration == TimeSpan.Zero)
                return "";

            // Examples: 42 s gives 42s, 3 min 5 s gives 3m 5s, 2 h 7 min gives 2h 07m, and 1 d 2 h
            // 3 min gives 1d 02h 03m, or 1d 02h when not accurate.
            if (duration.TotalMinutes < 1)
                return $"{duration.Seconds}s";

            if (duration.TotalHours < 1)
                return $"{duration.Minutes}m {duration.Seconds}s";

            if (duration.TotalDays < 1)
                return $"{duration.Hours}h {duration.Minutes:00}m";

            return accurate ? $"{duration.Days}d {duration.Hours:00}h {duration.Minutes:00}m" :
                $"{duration.Days}d {duration.Hours:00}h";
        }

        public static TimeSpan Round(TimeSpan duration)
        {
            double x = duration.TotalSeconds;
            if (x > 0)
            {
                // The step grows with length: under 25 s rounds to whole seconds, under 2 min to 5
                // s, under 20 min to 10 s, under 2 h to 1 min, under a day to 10 min, and anything
                // longer to whole hours. For example, 1234 s becomes 1260 s and shows as ~21m 0s.
                x = x >= 25 ?
                    x >= 120 ?
                        x >= 1200 ?
                            x >= 7200 ?
                                x >= 1 * 24 * 3600 ?
                                    Math.Round(x / 3600) * 3600 :
                                    Math.Round(x / 600) * 600 :
                                Math.Round(x / 60) * 60 :
                            Math.Round(x / 10) * 10 :
                        Math.Round(x / 5) * 5 :
                    Math.Round(x);
            }
            else x = 0;
            return TimeSpan.FromSeconds(x);
        }
    }
}
