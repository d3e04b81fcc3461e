/*
 * Extends the WPF ScrollBar with dependency properties that hold time intervals, background
 * brushes and a position, so a control template or bindings can read them to draw interval
 * markers. The class itself only stores these values and draws nothing. Each CLR property reads
 * and writes its registered property through GetValue and SetValue. Once the template has been
 * applied, it raises AppliedTemplate so outside code can reach template parts after they exist.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using TormeraComponents.FileEditor;

namespace CytaRo.VideoEditor
{
    public class ScrollBarWithTimeIntervals : ScrollBar
    {

        #region DependencyProperties
        /// <summary>
        /// None of these registrations pass metadata, so the reference-type properties start as
        /// null and CurrentPosition starts at 0.0, with no change callbacks or validation.
        /// </summary>
        public static readonly DependencyProperty AllIntervalsProperty = DependencyProperty.Register("AllIntervals", typeof(IEnumerable<TimeInterval>),
            typeof(ScrollBarWithTimeIntervals));
        /// <summary>
        /// Registered under the name VideoIntervals, which matches the wrapper property below
        /// rather than this field's name; XAML and bindings use the registered name.
        /// </summary>
        public static readonly DependencyProperty AdIntervalsProperty = DependencyProperty.Register("VideoIntervals", typeof(IEnumerable<TimeInterval>),
           typeof(ScrollBarWithTimeIntervals));
        /// <summary>
        /// Registered as ExportPartInterval, in the singular, which matches its wrapper property.
        /// </summary>
        public static readonly DependencyProperty ExportPartIntervalsProperty = DependencyProperty.Register("ExportPartInterval", typeof(TimeInterval),
           typeof(ScrollBarWithTimeIntervals));
        public static readonly DependencyProperty CurrentIntervalProperty = DependencyProperty.Register("CurrentInterval", typeof(TimeInterval),
           typeof(ScrollBarWithTimeIntervals));
        public static readonly DependencyProperty IncludedIntervalBgProperty = DependencyProperty.Register("IncludedIntervalBg", typeof(Brush),
            typeof(ScrollBarWithTimeIntervals));
        public static readonly DependencyProperty ExportPartIntervalBgProperty = DependencyProperty.Register("ExportPartIntervalBg", typeof(Brush),
            typeof(ScrollBarWithTimeIntervals));
        public static readonly DependencyProperty CutoutIntervalBgProperty = DependencyProperty.Register("CutoutIntervalBg", typeof(Brush),
            typeof(ScrollBarWithTimeIntervals));
        public static readonly DependencyProperty CurrentPositionProperty = DependencyProperty.Register("CurrentPosition", typeof(double),
           typeof(ScrollBarWithTimeIntervals));

        #endregion
        /// <summary>
        /// Raised only from OnApplyTemplate, so handlers attached after the template has been
        /// applied miss it.
        /// </summary>
        public event EventHandler AppliedTemplate;
        public IEnumerable<TimeInterval> AllIntervals
        {
            // The cast only checks against the registered type; an unset value comes back as null.
            get { return (IEnumerable<TimeInterval>)GetValue(AllIntervalsProperty); }
            set { SetValue(AllIntervalsProperty, value); }
        }
        public IEnumerable<TimeInterval> VideoIntervals
        {
            get { return (IEnumerable<TimeInterval>)GetValue(AdIntervalsProperty); }
            set { SetValue(AdIntervalsProperty, value); }
        }
        public TimeInterval ExportPartInterval
        {
            get { return (TimeInterval)GetValue(ExportPartIntervalsProperty); }
            set { SetValue(ExportPartIntervalsProperty, value); }
        }


        public TimeInterval CurrentInterval
        {
            get { return (TimeInterval)GetValue(CurrentIntervalProperty); }
            set { SetValue(CurrentIntervalProperty, value); }
        }
        public Brush IncludedIntervalBg
        {
            get { return (Brush)GetValue(IncludedIntervalBgProperty); }
            set { SetValue(IncludedIntervalBgProperty, value); }
        }
        public Brush ExportPartIntervalBg
        {
            get { return (Brush)GetValue(ExportPartIntervalBgProperty); }
            set { SetValue(ExportPartIntervalBgProperty, value); }
        }
        public Brush CutoutIntervalBg
        {
            get { return (Brush)GetValue(CutoutIntervalBgProperty); }
            set { SetValue(CutoutIntervalBgProperty, value); }
        }
        public double CurrentPosition
        {
            get { return (double)GetValue(CurrentPositionProperty); }
            set { SetValue(CurrentPositionProperty, value); }
        }



        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Raised after base.OnApplyTemplate so the template's visual tree already exists when
            // handlers run; handlers receive empty event args.
            AppliedTemplate?.Invoke(this, EventArgs.Empty);
        }
    }
}
