/*
 * Code-behind for a recording-mode view. It waits for its DataContext to become a
 * SaveVideosSessionMiniWindowViewModel, stores that view model once, and then stops listening for
 * DataContext changes.
 */
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using Capture;
using Microsoft.Win32.TaskScheduler;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow.MiniWindowLayouts
{
    /// <summary>
    /// Interaction logic for ChooseRecordingModeLayout.xaml
    /// </summary>
    public partial class ChooseRecordingModeLayout : UserControl
    {
        //============Members==============//
        private SaveVideosSessionMiniWindowViewModel baseViewModel;

        //============Ctor==============//
        public ChooseRecordingModeLayout()
        {
            InitializeComponent();
            DataContextChanged += Control_DataContextChanged;
        }

        //============Event Handlers==============//
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A non-null DataContext of another type gives null to Init, which leaves the
            // subscription in place for a later change.
            if (DataContext != null) { Init(DataContext as SaveVideosSessionMiniWindowViewModel); }
        }

        //============Init==============//
        private void Init(SaveVideosSessionMiniWindowViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                // Removing the handler first means a later DataContext never replaces the stored
                // view model.
                DataContextChanged -= Control_DataContextChanged;
                this.baseViewModel = baseViewModel;
            }
        }

        //============Event Handlers==============//
        private void ForwardNavigationButton_NavigationStarted(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
