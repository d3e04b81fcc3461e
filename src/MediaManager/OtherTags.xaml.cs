/*
 * Code-behind for the extra tag editor. When the year combo loses focus, its text is checked and
 * the bound year edit is discarded if the text is not a plausible year.
 */
using ManagedInterfaces.EditableItems;
using MediaManager.ViewModel;
using BelsaTra.Utils;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for OtherTags.xaml
    /// </summary>
    public partial class OtherTags : UserControl
    {
        /// <summary>
        /// Null when the DataContext is not MoEditableData.
        /// </summary>
        private MoEditableData Vm => DataContext as MoEditableData;
        


        /// <summary>
        /// Both bounds are exclusive. Example: "1999" passes, while "1000", "3000" and "abc" fail.
        /// </summary>
        private System.Predicate<string> passYearValidation => (string f)=> int.TryParse(f, out var year) && year > 1000 && year < 3000;
        public OtherTags()
        {
            InitializeComponent();
        }

        private void YearsCombo_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var combo = sender as ItemDisplay.SuggestionsComboBox;
            if (!passYearValidation(combo.Text))
            {
                Vm.Year.DiscardChanges();
            }
        }
    }
}
