using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TormeraComponents;
using ManagedInterfaces.EditableItems;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Interaction logic for EditModeUserControl.xaml
    /// </summary>
    public partial class EditModeUserControl : UserControl
    {
        public MoItemDisplayData Vm => DataContext as MoItemDisplayData;
        public MoEditableData EditableData => Vm?.EditableData;

        public static readonly DependencyProperty HasMultiCoversProperty = DependencyProperty.Register("HasMultiCovers", typeof(bool), typeof(EditModeUserControl));
        public bool HasMultiCovers
        {
            get { return (bool)GetValue(HasMultiCoversProperty); }
            set { SetValue(HasMultiCoversProperty, value); }
        }

        public EditModeUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bounds are exclusive: 1001 to 2999 pass, while 1000, 3000 and any non-numeric text fail.
        /// </summary>
        private Predicate<string> passYearValidation = (f) => int.TryParse(f, out int year) && year > 1000 && year < 3000;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Saving only happens when something is modified. The cast assumes the editable data
            // is EditableData<MediaFile>.
            if (((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) && e.Key == Key.S)
                if (EditableData?.IsModified ?? false)
                    ((EditableData<MediaFile>)EditableData).SaveChanges();
        }



        private void LyricsClear_Click(object sender, RoutedEventArgs e)
        {
            EditableDescription.Text = "";

        }

        private void PasteLyrics_Click(object sender, RoutedEventArgs e)
        {
            if (ClipboardViewer.Instance.HasText)
            {
                // Assigning the text replaces the existing lyrics rather than inserting at the
                // caret.
                EditableDescription.Text = ClipboardViewer.Instance.Text;
            }
        }

        private void YearsCombo_LostFocus(object sender, RoutedEventArgs e)
        {
            var yearsControl = sender as SuggestionsComboBox;
            if (!passYearValidation(yearsControl.Text))
            {
                // We need to forcibly zero-out the value since you can
                // type {ctrl+A} to select all, then you can delete the
                // selected text and insert the new invalid input.  The
                // binding control doesn't see the input as changed, since
                // the selected text is technically still the original,
                // valid input acceptable to the binding.
                EditableData?.Year.DiscardChanges();
            }
        }
    }
}
