/*
 * Two multi-value converters decide whether the cut-start and cut-end controls appear for an
 * AudioCutterVm. Each returns Visible only when playback is stopped, the playhead is not at zero
 * and not already on the matching edge of the active interval, it lies inside the timeline's
 * current interval, and it stays clear of the fade on that side; in all other cases the result is
 * Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using TormeraComponents.FileEditor.Audio;

namespace CytaRo.AudioCutter {
    public class IsCutStartToVisibilityConverter : IMultiValueConverter {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            if (values.Length > 1) {
                // With a null ActiveInterval the lifted comparisons make != true and < false, so
                // the control stays collapsed; example: position 12, Start 10, FadeOutStart 30
                // gives Visible.
                if (values[0] is AudioCutterVm vm)
                    if (!vm.IsPlaying && vm.Timeline.CurrentPosition != 0 && vm.Timeline.CurrentPosition != vm.ActiveInterval?.Start)
                        if (vm.Timeline.CurrentInterval.Contains(vm.Timeline.CurrentPosition))
                            if (vm.Timeline.CurrentPosition < vm.ActiveInterval?.FadeOutStart)
                                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }

    public class IsCutEndToVisibilityConverter : IMultiValueConverter {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            if (values.Length > 1) {
                // Mirrors the start check: the position must differ from End and lie after
                // FadeInEnd, so with a fade-in ending at 8 a position of 5 stays collapsed, and a
                // null ActiveInterval makes > false.
                if (values[0] is AudioCutterVm vm)
                    if (!vm.IsPlaying && vm.Timeline.CurrentPosition != 0 && vm.Timeline.CurrentPosition != vm.ActiveInterval?.End)
                        if (vm.Timeline.CurrentInterval.Contains(vm.Timeline.CurrentPosition))
                            if (vm.Timeline.CurrentPosition > vm.ActiveInterval?.FadeInEnd)
                                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
}
