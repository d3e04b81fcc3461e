/*
 * A user control that shows an EncodingAutoQualitiesModel and turns list selections into command
 * calls. The parent supplies the model and two ICommand properties through binding. A ComboBox
 * forwards an enabled maximum quality to SelectMaxQuality. A ListBox forwards the picked option to
 * SelectOptionRange and then clears its own selection, so the list works like a set of buttons
 * rather than a persistent choice.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Логика взаимодействия для EncodingAutoQualitiesControl.xaml
    /// </summary>
    public partial class EncodingAutoQualitiesControl : UserControl
    {
        public static readonly DependencyProperty AutoQualitiesModelProperty =
            DependencyProperty.Register("AutoQualitiesModel",
                typeof(TormeraComponents.EncodingAutoQualitiesModel), typeof(EncodingAutoQualitiesControl));
        
        public TormeraComponents.EncodingAutoQualitiesModel AutoQualitiesModel
        {
            get { return (TormeraComponents.EncodingAutoQualitiesModel)GetValue(AutoQualitiesModelProperty); }
            set { SetValue(AutoQualitiesModelProperty, value); }
        }


        /// <summary>
        /// Both command properties have no default. The selection handlers call Execute on them
        /// directly, so they must be bound before the user selects anything.
        /// </summary>
        public static readonly DependencyProperty SelectMaxQualityProperty =
            DependencyProperty.Register("SelectMaxQuality",
                typeof(System.Windows.Input.ICommand), typeof(EncodingAutoQualitiesControl));

        public static readonly DependencyProperty SelectOptionRangeProperty =
            DependencyProperty.Register("SelectOptionRange",
                typeof(System.Windows.Input.ICommand), typeof(EncodingAutoQualitiesControl));

        public System.Windows.Input.ICommand SelectMaxQuality
        {
            get { return (System.Windows.Input.ICommand)GetValue(SelectMaxQualityProperty); }
            set { SetValue(SelectMaxQualityProperty, value); }
        }

        public System.Windows.Input.ICommand SelectOptionRange
        {
            get { return (System.Windows.Input.ICommand)GetValue(SelectOptionRangeProperty); }
            set { SetValue(SelectOptionRangeProperty, value); }
        }

        public EncodingAutoQualitiesControl()
        {
            InitializeComponent();
        }

        private void MaxQuality_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // All four checks must pass. A cleared selection (index -1), an item of another type,
            // or a quality whose IsEnabled is false sends nothing to the command.
            if (sender is ComboBox comboBox &&
                comboBox.SelectedIndex >= 0 &&
                comboBox.SelectedValue is TormeraComponents.EncodingQuality selectedQuality &&
                selectedQuality.IsEnabled)
            {
                SelectMaxQuality.Execute(selectedQuality);
            }
        }

        private void OptionRange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ListBox listBox && listBox.SelectedIndex >= 0)
            {
                // The `as` cast passes null to the command if the selected item is not an
                // EncodingQualityOption.
                SelectOptionRange.Execute(listBox.SelectedValue as TormeraComponents.EncodingQualityOption);
                // Clearing the selection lets the same option be picked again. The
                // SelectionChanged event this raises arrives with index -1 and is ignored by the
                // guard above.
                listBox.SelectedIndex = -1;
            }
        }
    }
}
