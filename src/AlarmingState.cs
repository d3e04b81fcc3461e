/*
 * Switches a FrameworkElement's Style between its normal style and a low-alarm or high-alarm style
 * through four attached properties. A change to any of these properties on a FrameworkElement gets
 * or creates that element's single AlarmingStateBehavior from a weak table. The new value is
 * passed to the behavior, which then recomputes the Style. High alarm wins over low alarm, and the
 * element's own Style is captured as the normal style the first time a recompute finds it
 * non-null. Targets that are not FrameworkElements are ignored.
 */
namespace CytaRo {
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    using BelsaTra.Utils;
	using BelsaTra.RSControls;
	
	using SCG = System.Collections.Generic;

	
    public class AlarmingState {
		public static readonly DependencyProperty IsLowAlarmProperty = DependencyProperty.RegisterAttached(
			"IsLowAlarm", typeof(bool), typeof(AlarmingState), new PropertyMetadata(new PropertyChangedCallback(OnIsLowAlarmChanged))
		);

		public static bool GetIsLowAlarm(DependencyObject obj) {
			return (bool)obj.GetValue(IsLowAlarmProperty);
		}

		public static void SetIsLowAlarm(DependencyObject obj, bool value) {
			obj.SetValue(IsLowAlarmProperty, value);
		}

		/// <summary>
		/// Each of the four change callbacks follows the same path: skip targets that are not
		/// FrameworkElements, get or create the element's behavior, and hand it only the one value
		/// that changed.
		/// </summary>
		private static void OnIsLowAlarmChanged(DependencyObject o, DependencyPropertyChangedEventArgs args) {
			FrameworkElement elem = o as FrameworkElement;
			if (elem==null) return;
			attachUIElem(elem);
			AlarmingStateBehavior behavior = behaviors.GetValue(elem, e => new AlarmingStateBehavior(e));
			behavior.setIsLowAlarm((bool)args.NewValue);
		}

		public static readonly DependencyProperty LowAlarmStyleProperty = DependencyProperty.RegisterAttached(
			"LowAlarmStyle", typeof(Style), typeof(AlarmingState), new PropertyMetadata(new PropertyChangedCallback(OnLowAlarmStyleChanged))
		);

		public static Style GetLowAlarmStyle(DependencyObject obj) {
			return (Style)obj.GetValue(LowAlarmStyleProperty);
		}

		public static void SetLowAlarmStyle(DependencyObject obj, Style value) {
			obj.SetValue(LowAlarmStyleProperty, value);
		}

		private static void OnLowAlarmStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs args) {
			FrameworkElement elem = o as FrameworkElement;
			if (elem==null) return;
			attachUIElem(elem);
			AlarmingStateBehavior behavior = behaviors.GetValue(elem, e => new AlarmingStateBehavior(e));
			behavior.setLowAlarmStyle((Style)args.NewValue);
		}

		public static readonly DependencyProperty IsHighAlarmProperty = DependencyProperty.RegisterAttached(
			"IsHighAlarm", typeof(bool), typeof(AlarmingState), new PropertyMetadata(new PropertyChangedCallback(OnHighAlarmChanged))
		);

		public static bool GetIsHighAlarm(DependencyObject obj) {
			return (bool)obj.GetValue(IsHighAlarmProperty);
		}

		public static void SetIsHighAlarm(DependencyObject obj, bool value) {
			obj.SetValue(IsHighAlarmProperty, value);
		}

		private static void OnHighAlarmChanged(DependencyObject o, DependencyPropertyChangedEventArgs args) {
			FrameworkElement elem = o as FrameworkElement;
			if (elem==null) return;
			attachUIElem(elem);
			AlarmingStateBehavior behavior = behaviors.GetValue(elem, e => new AlarmingStateBehavior(e));
			behavior.setIsHighAlarm((bool)args.NewValue);
		}

		public static readonly DependencyProperty HighAlarmStyleProperty = DependencyProperty.RegisterAttached(
			"HighAlarmStyle", typeof(Style), typeof(AlarmingState), new PropertyMetadata(new PropertyChangedCallback(OnHighAlarmStyleChanged))
		);

		public static Style GetHighAlarmStyle(DependencyObject obj) {
			return (Style)obj.GetValue(HighAlarmStyleProperty);
		}

		public static void SetHighAlarmStyle(DependencyObject obj, Style value) {
			obj.SetValue(HighAlarmStyleProperty, value);
		}

		private static void OnHighAlarmStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs args) {
			FrameworkElement elem = o as FrameworkElement;
			if (elem==null) return;
			attachUIElem(elem);
			AlarmingStateBehavior behavior = behaviors.GetValue(elem, e => new AlarmingStateBehavior(e));
			behavior.setHighAlarmStyle((Style)args.NewValue);
		}
		
		/// <summary>
		/// Holds the last known flags and styles for one element, so the Style can be recomputed
		/// from all four values whenever any one of them changes.
		/// </summary>
		private class AlarmingStateBehavior {
			private FrameworkElement elem;
			private bool isLowAlarm = false;
			private Style normalStyle = null;
			private Style lowAlarmStyle = null;
			private bool isHighAlarm = false;
			private Style highAlarmStyle = null;

			public AlarmingStateBehavior(FrameworkElement elem) {
				this.elem = elem;
			}

			
			/// <summary>
			/// An unchanged flag returns early without restyling, while the two style setters below
			/// always recompute, even when given the same style again.
			/// </summary>
			public void setIsLowAlarm(bool isLowAlarm) {
				if (this.isLowAlarm==isLowAlarm) return;
				this.isLowAlarm = isLowAlarm;
				updateStyle();
			}

			public void setLowAlarmStyle(Style lowAlarmStyle) {
				this.lowAlarmStyle = lowAlarmStyle;
				updateStyle();
			}

			public void setIsHighAlarm(bool isHighAlarm) {
				if (this.isHighAlarm==isHighAlarm) return;
				this.isHighAlarm = isHighAlarm;
				updateStyle();
			}

			public void setHighAlarmStyle(Style highAlarmStyle) {
				this.highAlarmStyle = highAlarmStyle;
				updateStyle();
			}
			
			
			/// <summary>
			/// The normal style is read from the element only once. If the element has no Style
			/// yet, nothing is applied and the next call tries again. After capture, later outside
			/// changes to elem.Style are overwritten on the next recompute. Example: with both
			/// flags true the high-alarm style is used, and with both false the captured normal
			/// style is restored. A flag that is true while its style was never set assigns null.
			/// </summary>
			protected void updateStyle() {
				if (normalStyle==null) {
					normalStyle = elem.Style;
					if (normalStyle==null) return;
				}
				elem.Style = isHighAlarm ? highAlarmStyle : isLowAlarm ? lowAlarmStyle : normalStyle;
			}
		}

		/// <summary>
		/// One behavior per element. An entry goes away once its element is garbage collected.
		/// </summary>
		private static ConditionalWeakTable<FrameworkElement, AlarmingStateBehavior> behaviors = new ConditionalWeakTable<FrameworkElement, AlarmingStateBehavior>(); 
		/// <summary>
		/// GetValue creates the behavior only on the first call for an element; later calls return
		/// the existing one.
		/// </summary>
		public static void attachUIElem(FrameworkElement elem) {
			behaviors.GetValue(elem, e => new AlarmingStateBehavior(e));
		}
	}
}
