/*
 * Builds a list of short texts describing the file attributes of the last job in Jobs, showing
 * either their initial or their new values. The list is rebuilt 10 ms after Jobs or DisplayMode
 * changes, and also when a FileAttributeCollection message arrives through the MvvmLight messenger
 * that is the very collection of that last job. Video jobs and audio jobs show different sets of
 * attributes. Optional attributes appear only when changed, and each entry keeps its changed flag.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CytaRo.MediaManager.Converters;
using GalaSoft.MvvmLight.Messaging;
using ImproveFiles;
using BelsaTra.Utils;
using TormeraComponents.Utils;
using Attribute = CytaRo.FileAttributesControl.Attribute;

namespace CytaRo
{
    public class FileAttributesControl : Control
    {
        public static readonly DependencyProperty JobsProperty =
            DependencyProperty.Register(nameof(Jobs),
                typeof(ImprovementJobCollection),
                typeof(FileAttributesControl),
                new(UpdateVisibleAttributes));

        public static readonly DependencyProperty DisplayModesProperty =
            DependencyProperty.Register(nameof(DisplayMode),
                typeof(DisplayModes),
                typeof(FileAttributesControl),
                new(UpdateVisibleAttributes));

        /// <summary>
        /// Created on the first rebuild and afterwards cleared and refilled in place, so bindings
        /// keep the same list instance.
        /// </summary>
        public static readonly DependencyProperty VisibleAttributesProperty =
            DependencyProperty.Register(nameof(VisibleAttributes),
                typeof(ObservableList<Attribute>),
                typeof(FileAttributesControl));


        public FileAttributesControl()
        {
            // Receives every FileAttributeCollection broadcast; the handler drops those that do
            // not belong to this control's last job.
            Messenger.Default.Register<FileAttributeCollection>(this, OnFilesAttributesChanged);
        }


        public ImprovementJobCollection Jobs
        {
            get => (ImprovementJobCollection)GetValue(JobsProperty);
            set => SetValue(JobsProperty, value);
        }

        public DisplayModes DisplayMode
        {
            get => (DisplayModes)GetValue(DisplayModesProperty);
            set => SetValue(DisplayModesProperty, value);
        }

        public ObservableList<Attribute> VisibleAttributes
        {
            get => (ObservableList<Attribute>)GetValue(VisibleAttributesProperty);
            private set => SetValue(VisibleAttributesProperty, value);
        }


        private void OnFilesAttributesChanged(FileAttributeCollection fileAttributes)
        {
            // Runs the check on the UI dispatcher, where Jobs and VisibleAttributes are read and
            // changed.
            UIDispatcher.BeginInvoke(() =>
            {
                var newFileAttributes = Jobs?.LastOrDefault()?.ImproverData.FileAttributes;

                // Compares references, so messages about any other attribute collection are
                // ignored.
                if (newFileAttributes == fileAttributes)
                    OnUpdateVisibleAttributes();
            });
        }


        private static void UpdateVisibleAttributes(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Defers the rebuild by 10 ms; it reads Jobs and DisplayMode when it runs, not when
            // the change happened.
            DelayHelper.Delay(10, (d as FileAttributesControl).OnUpdateVisibleAttributes);
        }

        private void OnUpdateVisibleAttributes()
        {
            // Without a parent collection video and audio cannot be told apart; this returns
            // before clearing, so any earlier entries stay.
            if (Jobs?.Parent == null)
                return;

            VisibleAttributes ??= new();
            // Cleared before the null check, so a last job without file attributes leaves an empty
            // list.
            VisibleAttributes.Clear();

            var newFileAttributes = Jobs.LastOrDefault()?.ImproverData.FileAttributes;

            if (newFileAttributes == null)
                return;

            var audioAttributes = newFileAttributes.Audio;
            var videoAttributes = newFileAttributes.Video;

            var estimatedSizeToStringConverter = new EstimatedSizeToStringConverter();

            // In New mode sizes read as estimates, with a "~" prefix and no decimal places; Old
            // mode keeps the converter's defaults.
            if (DisplayMode == DisplayModes.New)
            {
                estimatedSizeToStringConverter.Format = "~{0}";
                estimatedSizeToStringConverter.DecimalPlaces = 0;
            }


            if (Jobs.Parent.IsVideo)
            {
                // In video mode resolution and container are always listed; size, frame rate,
                // speed, bit depth, channels and audio layers appear only when changed.
                Add(videoAttributes.Height, "ImprovementUC_JobSettings_Resolution", false);
                Add(newFileAttributes.Container, false);
                Add(videoAttributes.Size, estimatedSizeToStringConverter, true);
                Add(videoAttributes.Fps, "ImprovementUC_JobSettings_Framerate");
                Add(videoAttributes.VideoSpeed, "ImprovementUC_JobSettings_VideoSpeed");
                Add(videoAttributes.ColorBitDepth, "ImprovementUC_JobSettings_HDR");
                Add(audioAttributes.Channels, "ImprovementUC_JobSettings_Surround");
                Add(audioAttributes.AudioLayers, "ImprovementUC_JobSettings_SpeechBoost");
            }
            else
            {
                // In audio mode container and quality are always listed; size and channels appear
                // only when changed.
                Add(newFileAttributes.Container, false);
                Add(audioAttributes.Quality, false);
                Add(audioAttributes.Size, estimatedSizeToStringConverter);
                Add(audioAttributes.Channels);
            }
        }

        private void Add(FileAttribute fileAttribute, bool isOptional = true)
        {
            Add(fileAttribute, null, null, isOptional);
        }

        private void Add(FileAttribute fileAttribute, string formatKey, bool isOptional = true)
        {
            Add(fileAttribute, GUIUtils.GetStringResource(formatKey), null, isOptional);
        }

        private void Add(FileAttribute fileAttribute, IValueConverter converter, bool isOptional = true)
        {
            Add(fileAttribute, null, converter, isOptional);
        }

        /// <summary>
        /// All overloads end here. A format string wins over a converter, and the converter is
        /// called with null target type, parameter and culture. For example a frame rate attribute
        /// whose new value is 60 becomes string.Format(frameRateFormat, 60) in New mode.
        /// </summary>
        private void Add(FileAttribute fileAttribute, string format, IValueConverter converter, bool isOptional)
        {
            if (isOptional && !fileAttribute.IsChanged)
                return;

            object value = DisplayMode == DisplayModes.Old ? fileAttribute.InitialValue : fileAttribute.Value;

            if (format != null)
                value = string.Format(format, value);
            else if (converter != null)
                value = converter.Convert(value, null, null, null);

            // A null value yields a null Text; IsChanged is kept so the view can mark changed
            // entries.
            VisibleAttributes.Add(new Attribute(value?.ToString(), fileAttribute.IsChanged));
        }


        /// <summary>
        /// Immutable text of one listed attribute, together with whether that attribute changed.
        /// </summary>
        public class Attribute
        {
            public Attribute(string text, bool isChanged)
            {
                Text = text;
                IsChanged = isChanged;
            }


            public string Text
            {
                get;
            }

            public bool IsChanged
            {
                get;
            }
        }

        public enum DisplayModes
        {
            Old,
            New
        }
    }
}
