/*
 * Tests the plugin speed dialog's model and view model against a plugin faked with a RealProxy.
 * SpeedsPlugin answers every call on the plugin interface: GetRecordingSpeeds returns the list it
 * was given, a value-typed return gets its default value, and anything else gets null. Open builds
 * the model from such a proxy, while the second test hands the proxy straight to the view model.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using CytaRo.Plugins.View;
using ManagedInterfaces;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The plugin speed dialog's model reads the plugin's speeds once, when it is built, and its view
    /// model picks the speed the dialog starts with.
    /// </summary>
    public class PluginSpeedSelectionDialogTests
    {
        /// <summary>
        /// A plugin that offers the given speeds; every other member returns its default.
        /// </summary>
        private class SpeedsPlugin : RealProxy
        {
            private readonly List<Capture.RecordingSpeed> speeds;

            /// <summary>
            /// The interface type passed to the base lets GetTransparentProxy be cast to
            /// ILocalPlayerPluginManaged.
            /// </summary>
            public SpeedsPlugin(List<Capture.RecordingSpeed> speeds) : base(typeof(ILocalPlayerPluginManaged))
            {
                this.speeds = speeds;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // A value-typed return needs a boxed default because null cannot be unboxed. Void
                // is excluded since it has no value to create.
                object result = call.MethodName == nameof(ILocalPlayerPluginManaged.GetRecordingSpeeds) ? speeds
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                // No out arguments are passed, and the call message is passed back so the result
                // matches the intercepted call.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        private static PluginSpeedSelectionDialogModel Open(params Capture.RecordingSpeed[] speeds)
        {
            var plugin = (ILocalPlayerPluginManaged)new SpeedsPlugin(new List<Capture.RecordingSpeed>(speeds)).GetTransparentProxy();
            return new PluginSpeedSelectionDialogModel(plugin);
        }

        [Fact]
        public void RecommendedSpeedIsTheDefaultFlaggedOneAndZeroWhenNoneIsFlagged()
        {
            Assert.Equal(2, Open(new Capture.RecordingSpeed { Speed = 1 }, new Capture.RecordingSpeed { Speed = 2, IsDefault = true }).RecommendedSpeedValue);
            Assert.Equal(0, Open(new Capture.RecordingSpeed { Speed = 1 }, new Capture.RecordingSpeed { Speed = 4 }).RecommendedSpeedValue);
        }

        [Fact]
        public void OpeningWithNoCurrentSpeedSelectsTheDefaultOne()
        {
            // The proxy is built inline because the view model takes the plugin itself, not a
            // model.
            var plugin = (ILocalPlayerPluginManaged)new SpeedsPlugin(new List<Capture.RecordingSpeed> { new Capture.RecordingSpeed { Speed = 1 }, new Capture.RecordingSpeed { Speed = 2, IsDefault = true } }).GetTransparentProxy();
            var viewModel = new PluginSpeedSelectionDialogViewModel(plugin);
            // The 2u literal matches Speed's unsigned type, so the comparison with the flagged
            // speed is exact.
            Assert.Equal(2u, viewModel.SpeedSelectionModel.SelectedRecordingSpeed.Speed);
            Assert.True(viewModel.SpeedSelectionModel.IsRecommendedSpeedSelected);
        }
    }
}
