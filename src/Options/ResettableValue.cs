/*
 * ResettableValue wraps one setting value and remembers the value it started with and a default,
 * so a view can reset to either and can tell whether the current value matches them. Setting Value
 * first asks the optional canChange check. If the value actually changes, it notifies Value,
 * IsDefaultValue and IsInitialValue, then runs the callback.
 */
using System;
using ManagedInterfaces;

namespace CytaRo.Options
{
	public partial class ResettableValue<T> : BindableObject, IResettableValue
	{
		private T value;

		public ResettableValue(T value, T defaultValue, Action<T> callback, Func<T, bool> canChange = null)
		{
			// Only value types, string, SkinFrameStrings and ZoomFactorStrings are accepted; any
			// other type throws here.
			if (!typeof(T).IsValueType && typeof(T) != typeof(string) && typeof(T) != typeof(SkinFrameStrings) && typeof(T) != typeof(ZoomFactorStrings))
				throw new NotSupportedException("Only strings and structs are allowed");

			InitialValue = value;
			this.value = InitialValue;
			DefaultValue = defaultValue;
			Callback = callback;
			this.canChange = canChange;
		}

		private Func<T, bool> canChange;

		public T Value
		{
			get { return value; }
			set
			{
				// canChange receives the proposed value, and a null check allows everything. If
				// canChange returns false for 5, setting 5 leaves the value as it is, raises
				// nothing and skips the callback.
				if ((canChange?.Invoke(value) ?? true) && SetAndNotify(ref this.value, value, () => Value, nameof(IsDefaultValue), nameof(IsInitialValue)))
					Callback?.Invoke(value);
			}
		}

		private Action<T> Callback { get; }

		public T InitialValue { get; }

		/// <summary>
		/// Both resets go through the Value setter, so canChange and the callback apply to them
		/// too.
		/// </summary>
		public virtual void ResetToInitial() => Value = InitialValue;

		public T DefaultValue { get; }

		public virtual void ResetToDefault() => Value = DefaultValue;

		/// <summary>
		/// Both checks use EqualityComparer&lt;T&gt;.Default, which compares structs and strings by
		/// value.
		/// </summary>
		public bool IsInitialValue => System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, InitialValue);

		public bool IsDefaultValue => System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, DefaultValue);
	}
}
