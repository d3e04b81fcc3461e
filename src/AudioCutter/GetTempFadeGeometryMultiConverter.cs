/*
 * Builds a preview geometry of an audio interval as it would look after cutting its start or its
 * end at the cursor position. Its inputs are the interval, the cursor position and two overlap
 * flags. The cut is applied through AudioCutterBusinessLogic to a clone rather than to the bound
 * interval, and the clone's Geometry is returned.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using TormeraComponents.FileEditor.Audio;

namespace CytaRo.AudioCutter {
    public class GetTempFadeGeometryMultiConverter : IMultiValueConverter {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            if (values.Length >= 4) {
                if (values[0] is AudioTimeInterval originalTi) {
                    if (values[1] is double cursorPos) {
                        if (values[2] is bool overlapStart && values[3] is bool overlapEnd) {
                            // The start check comes first, so when both flags are true only the
                            // start is cut.
                            if (overlapStart) {
                                AudioTimeInterval ati = originalTi.Clone as AudioTimeInterval;
                                AudioCutterBusinessLogic.CutStartToCurrentPosition(ati, cursorPos);
                                return ati.Geometry;
                            }

                            if (overlapEnd) {
                                AudioTimeInterval ati = originalTi.Clone as AudioTimeInterval;
                                AudioCutterBusinessLogic.CutEndToCurrentPosition(ati, cursorPos);
                                return ati.Geometry;
                            }
                        }
                    }
                }
            }

            // Null is returned when fewer than four values arrive, when a value has the wrong type
            // (such as DependencyProperty.UnsetValue while bindings initialise), or when neither
            // flag is set.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
}
