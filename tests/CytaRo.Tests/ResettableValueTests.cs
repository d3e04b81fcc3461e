/*
 * Tests the options' resettable value: which types it accepts, how the optional can-change
 * predicate vetoes assignments, when the change callback fires, and how the initial and default
 * values can be restored. The constructor takes the initial value, the default value, the callback
 * and an optional predicate.
 */
using System;
using System.Collections.Generic;
using CytaRo.Options;
using Xunit;

namespace CytaRo.Tests
{
    public class ResettableValueTests
    {
        [Fact]
        public void OnlyStructsAndStringsAreAccepted()
        {
            // List<int> is a reference type other than string, so construction throws before any
            // value is stored.
            Assert.Throws<NotSupportedException>(() => new ResettableValue<List<int>>(new List<int>(), null, null));
            Assert.Equal("a", new ResettableValue<string>("a", "b", null).Value);
        }

        [Fact]
        public void CanChangeVetoesTheNewValueWithoutCallback()
        {
            var calls = new List<int>();
            // The predicate accepts values below 10: assigning 20 is dropped with no callback,
            // while assigning 3 is kept and reported.
            var value = new ResettableValue<int>(1, 5, calls.Add, v => v < 10);

            value.Value = 20;
            Assert.Equal(1, value.Value);
            Assert.Empty(calls);

            value.Value = 3;
            Assert.Equal(3, value.Value);
            Assert.Equal(new[] { 3 }, calls);
        }

        [Fact]
        public void CallbackFiresOnlyOnARealChange()
        {
            var calls = new List<bool>();
            var value = new ResettableValue<bool>(true, false, calls.Add);

            // The current value is already true, so this assignment is not a change and fires
            // nothing; the second false below is skipped the same way.
            value.Value = true;
            Assert.Empty(calls);

            value.Value = false;
            value.Value = false;
            Assert.Equal(new[] { false }, calls);
        }

        [Fact]
        public void ResetGoesBackToInitialOrDefault()
        {
            var calls = new List<double>();
            // The initial value is 2.5 and the default is 5; both resets go through the callback,
            // giving 5 and then 2.5.
            var value = new ResettableValue<double>(2.5, 5, calls.Add);
            Assert.True(value.IsInitialValue);
            Assert.False(value.IsDefaultValue);

            value.ResetToDefault();
            Assert.Equal(5, value.Value);
            Assert.True(value.IsDefaultValue);
            Assert.False(value.IsInitialValue);

            value.ResetToInitial();
            Assert.Equal(2.5, value.Value);
            Assert.True(value.IsInitialValue);
            Assert.Equal(new[] { 5d, 2.5 }, calls);
        }
    }
}
