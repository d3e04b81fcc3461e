/*
 * Shows progress for either an improvement job or a plain progress collection and hides itself
 * whenever nothing is running, paused, pausing or resuming. Setting JobParent or Progress picks
 * the active collection, moves the PropertyChanged subscription to it and refreshes visibility.
 * Later state changes on that collection update visibility on the UI thread. Stop, pause and
 * resume go through QueueCommands with the job, and stop falls back to the collection's state
 * source when no job is set.
 */
using TormeraBase.Progress;
using ImproveFiles;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.VideoEditor
{
    public partial class ProgressControl : UserControl
    {
        /// <summary>
        /// Shared by all instances as the fallback when neither a job nor a collection is set, so
        /// ActiveProgress is never null after an update.
        /// </summary>
        private static readonly ProgressCollection EmptyProgress = new ProgressCollection();

        public static readonly DependencyProperty ProgressProperty =
            DependencyProperty.Register("Progress", typeof(ProgressCollection), typeof(ProgressControl),
                new PropertyMetadata(null, (d, args) => (d as ProgressControl).UpdateActiveProgress()));

        public ProgressCollection Progress
        {
            get { return (ProgressCollection)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        public static readonly DependencyProperty ActiveProgressProperty =
            DependencyProperty.Register("ActiveProgress", typeof(ProgressCollection), typeof(ProgressControl));

        public ProgressCollection ActiveProgress
        {
            get { return (ProgressCollection)GetValue(ActiveProgressProperty); }
            private set { SetValue(ActiveProgressProperty, value); }
        }

        public static readonly DependencyProperty JobParentProperty =
            DependencyProperty.Register("JobParent", typeof(ImprovementJobParent), typeof(ProgressControl),
                new PropertyMetadata(null, (d, e) => (d as ProgressControl).OnJobParentChanged()));

        public ImprovementJobParent JobParent
        {
            get { return (ImprovementJobParent)GetValue(JobParentProperty); }
            set { SetValue(JobParentProperty, value); }
        }

        void OnJobParentChanged()
        {
            UpdateActiveProgress();
        }

        public ProgressControl()
        {
            InitializeComponent();
            // Hidden, not Collapsed, so the control keeps its layout space; it stays hidden until
            // a source is assigned and reports activity.
            this.Visibility = Visibility.Hidden;
        }

        private void UpdateActiveProgress()
        {
            // Detaching from the previous collection first keeps a replaced source from still
            // driving this control's visibility.
            if (ActiveProgress != null)
                ActiveProgress.PropertyChanged -= OnActiveProgressPropertyChanged;

            // The job's progress wins over Progress: with both set, the job's collection is shown.
            ActiveProgress = JobParent?.Progress ?? Progress ?? EmptyProgress;

            ActiveProgress.PropertyChanged += OnActiveProgressPropertyChanged;

            UpdateVisibility();
        }

        private void OnActiveProgressPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ProgressItem.IsRunning):
                case nameof(ProgressItem.IsPaused):
                case nameof(ProgressItem.IsPausing):
                case nameof(ProgressItem.IsResuming):
                    UpdateVisibility();
                    break;
            }
        }

        private void UpdateVisibility()
        {
            // When called off the UI thread, the update is re-posted to the dispatcher, because
            // Visibility can only be set on the thread that owns the control.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(UpdateVisibility);
                return;
            }
            Visibility = (ActiveProgress.IsRunning || ActiveProgress.IsPaused || ActiveProgress.IsPausing || ActiveProgress.IsResuming) ? Visibility.Visible : Visibility.Hidden;
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            if(JobParent != null)
                QueueCommands.Stop.Execute(JobParent);
            else
                ActiveProgress?.StateSource?.Stop();
        }

        private void Pause_Click(object sender, RoutedEventArgs e)
        {
            // Unlike stop, pause and resume have no fallback and pass JobParent even when it is
            // null.
            QueueCommands.Pause.Execute(JobParent);
        }

        private void Resume_Click(object sender, RoutedEventArgs e)
        {
            QueueCommands.Resume.Execute(JobParent);
        }
    }
}
