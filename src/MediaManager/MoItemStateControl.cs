/*
 * Gives the control a typed MediaFile that follows its File, so templates can bind to media-only
 * members directly.
 */
using System.Windows;
using System.Windows.Controls;

using global::MediaManager.ViewModel;

namespace CytaRo.MediaManager
{
    public class MoItemStateControl : Control
    {
        public FileVm File
        {
            get { return (FileVm)GetValue(FileProperty); }
            set { SetValue(FileProperty, value); }
        }

        public static readonly DependencyProperty FileProperty =
            DependencyProperty.Register(nameof(File), typeof(FileVm), typeof(MoItemStateControl), new PropertyMetadata((d, e) => (d as MoItemStateControl).OnFileChanged()));

        /// <summary>
        /// Returns MediaFile as null when File is not a MediaFileVm.
        /// </summary>
        private object OnFileChanged()
        {
            return MediaFile = File as MediaFileVm;
        }

        public MediaFileVm MediaFile
        {
            get { return (MediaFileVm)GetValue(MediaFileProperty); }
            private set { SetValue(MediaFileProperty, value); }
        }

        public static readonly DependencyProperty MediaFileProperty =
            DependencyProperty.Register(nameof(MediaFile), typeof(MediaFileVm), typeof(MoItemStateControl));
    }
}
