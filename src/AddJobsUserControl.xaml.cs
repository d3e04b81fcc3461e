/*
 * Presents a list of improver parameter sets and tracks the chosen ones in SelectedParams, whose
 * size is mirrored into the bindable SelectedParamsCount. In single-selection mode a list click
 * replaces the whole selection and raises SelectionChanged. In multi-selection mode checkboxes add
 * and remove entries without raising it. Both paths pass each candidate through ValidateWmv, which
 * consults the ConfigJobVm data context. Assigning ParamsList recomputes IsVideo from its first
 * entry.
 */
using ImproveFiles;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for AddJobsUserControl.xaml
    /// </summary>
    public partial class AddJobsUserControl : UserControl
    {
        /// <summary>
        /// Every change of the list runs OnParamsListChanged, so IsVideo follows whichever list is
        /// currently bound.
        /// </summary>
        public static readonly DependencyProperty ParamsListProperty = 
            DependencyProperty.Register(
                "ParamsList", typeof(IEnumerable<IImproverParams>), typeof(AddJobsUserControl), 
                new PropertyMetadata(null, (d, e) => (d as AddJobsUserControl).OnParamsListChanged()));
        /// <summary>
        /// Each mutation by the handlers below is followed by UpdateCount so the bindable count
        /// matches Count.
        /// </summary>
        public List<IImproverParams> SelectedParams { get; } = new List<IImproverParams>();

        public IEnumerable<IImproverParams> ParamsList
        {
            get => (IEnumerable<IImproverParams>)GetValue(ParamsListProperty);
            set => SetValue(ParamsListProperty, value);
        }

        public AddJobsUserControl()
        {
            InitializeComponent();
        }

        // HANDLE STATIC BLOCKS

        public static readonly DependencyProperty IsVideoProperty = DependencyProperty.Register("IsVideo", typeof(bool), typeof(AddJobsUserControl), new PropertyMetadata(true));
        private void OnParamsListChanged()
        {
            // Only the first item decides the flag, and a null or empty list yields false. For
            // example, an empty list gives IsVideo false even though the registered default is
            // true.
            IsVideo = ParamsList?.FirstOrDefault()?.Type.IsVideo() ?? false;
        }
        public bool IsVideo
        {
            get => (bool)GetValue(IsVideoProperty);
            set => SetValue(IsVideoProperty, value);
        }

        // RECENT PARAMS BLOCK

        public static readonly DependencyProperty RecentParamsProperty = DependencyProperty.Register("RecentParams", typeof(IImproverParams), typeof(AddJobsUserControl));
        public IImproverParams RecentParams
        {
            get => (IImproverParams)GetValue(RecentParamsProperty);
            set => SetValue(RecentParamsProperty, value);
        }

        // HANDLE SELECTED PARAMS

        public event EventHandler SelectionChanged;

        /// <summary>
        /// The setter is private; here the value is written only through UpdateCount.
        /// </summary>
        public static readonly DependencyProperty SelectedParamsCountProperty = DependencyProperty.Register("SelectedParamsCount", typeof(int), typeof(AddJobsUserControl));
        public int SelectedParamsCount
        {
            get => (int)GetValue(SelectedParamsCountProperty);
            private set => SetValue(SelectedParamsCountProperty, value);
        }

        private void UpdateCount()
        {
            SelectedParamsCount = SelectedParams.Count;
        }

        public static readonly DependencyProperty IsMultiSelectionEnabledProperty = DependencyProperty.Register("IsMultiSelectionEnabled", typeof(bool), typeof(AddJobsUserControl));
        public bool IsMultiSelectionEnabled
        {
            get => (bool)GetValue(IsMultiSelectionEnabledProperty);
            set => SetValue(IsMultiSelectionEnabledProperty, value);
        }

        public static readonly DependencyProperty IsClickableProperty = DependencyProperty.Register("IsClickable", typeof(bool), typeof(AddJobsUserControl));
        public bool IsClickable
        {
            get => (bool)GetValue(IsClickableProperty);
            set => SetValue(IsClickableProperty, value);
        }

        public static readonly DependencyProperty ShowsRecentParamsProperty = DependencyProperty.Register("ShowsRecentParams", typeof(bool), typeof(AddJobsUserControl));
        public bool ShowsRecentParams
        {
            get => (bool)GetValue(ShowsRecentParamsProperty);
            set => SetValue(ShowsRecentParamsProperty, value);
        }

        // HANDLE CONTROLS EVENTS

        private void jobsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // In multi-selection mode this handler does nothing, and the selection then changes
            // only through the checkbox handlers.
            if (IsMultiSelectionEnabled) return;

            ListBox list = (ListBox)sender;
            // A validated click replaces any earlier selection with exactly this one item before
            // listeners are notified.
            if (list.SelectedItem is IImproverParams selectedParams && ValidateWmv(selectedParams.Type))
            {
                SelectedParams.Clear();
                SelectedParams.Add(selectedParams);
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
            UpdateCount();
            // Clearing the list's own selection lets the same item be clicked again. The nested
            // SelectionChanged this causes finds no selected item and only refreshes the count.
            list.SelectedItem = null;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = (CheckBox)sender;
            // Items already selected and items rejected by ValidateWmv are not added.
            if (checkbox.DataContext is IImproverParams selected && !SelectedParams.Contains(selected) && ValidateWmv(selected.Type))
            {
                SelectedParams.Add(selected);
                UpdateCount();
            }
            else UIDispatcher.BeginInvoke(new Action(() => checkbox.IsChecked = false));
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = (CheckBox)sender;
            if (checkbox.DataContext is IImproverParams deselected)
            {
                // Remove does nothing when the item is not in the selection, and the count is
                // refreshed either way.
                SelectedParams.Remove(deselected);
                UpdateCount();
            }
        }

        // VALIDATE WMV CASE

        private bool ValidateWmv(JobTypes type)
        {
            // Non-AI job types pass outright, and so does any type once an Upscale entry is
            // already selected.
            if (!type.IsAiFeature() || SelectedParams.Any(p => p.Type == JobTypes.Upscale))
            {
                return true;
            }

            // Otherwise the source file extensions of every parent job in the ConfigJobVm data
            // context must satisfy ValidateWmvFormat. Without such a data context the type is
            // rejected.
            if (DataContext is ConfigJobVm configJobVm && ImprovementsHelperGUI.ValidateWmvFormat(configJobVm.JobParents.Select(j => j.Source.FileExtension)))
            {
                return true;
            }

            return false;
        }
    }
}
