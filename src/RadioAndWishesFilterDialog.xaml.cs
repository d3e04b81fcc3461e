/*
 * Edits radio and wish filter settings through a data model bound as the DataContext. OK asks the
 * model to validate and save. Success closes the dialog with DialogResult true, while the two
 * validation errors show a localized message and keep it open. A design-mode subclass exists only
 * to preset IsCalledFromOptions.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo
{
    public class RadioAndWishesFilterDialog_DesignModeDataModel : RadioAndWishesFilterDataModel
    {
        public RadioAndWishesFilterDialog_DesignModeDataModel()
        {
            IsCalledFromOptions = true;
        }
    }

    /// <summary>
    /// Interaction logic for RadioAndWishesFilterDialog.xaml
    /// </summary>

    public partial class RadioAndWishesFilterDialog : BelsaTra.RSControls.WPFWindow
    {
        private ITormeraKernel kernel = null;

        private RadioAndWishesFilterDataModel dataModel = null;

        public RadioAndWishesFilterDialog(RadioAndWishesFilterDataModel dm, ITormeraKernel kernel, Window owner)
        {
            this.kernel = kernel;
            // The owner is set before the XAML is loaded.
            this.Owner = owner;

            InitializeComponent();

            // The same instance serves as both the binding source and the model that SaveToConfig
            // is called on.
            this.DataContext = dataModel = dm;
        }

        void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            string strError = string.Empty;

            // Any result other than the two listed errors, not only NoErrors, counts as success.
            switch (dataModel.SaveToConfig())
            {
                case RadioAndWishesFilterDataModel.ValidationResult.NonNumbersInMinMax:
                    strError = "TracksLength_Message_Limit"; 
                    break;
                case RadioAndWishesFilterDataModel.ValidationResult.MinGreaterThenMax:
                    strError = "TracksLength_Message_MinGreaterThenMax";
                    break;
                default:        //NoErrors
                    // Setting DialogResult on a window shown with ShowDialog closes it, so nothing
                    // after this runs.
                    this.DialogResult = true;
                    return;
            }

            // Only the two error cases reach here, and each sets a resource key.
            if (string.IsNullOrEmpty(strError) == false)
            {
                string strMessage = GUIUtils.GetStringResource(strError, @"Please enter valid values for track length limits");
                MessageBox.Show(this, strMessage, this.Title);
            }
        }

        private void buttonNegativeFilter_Click(object sender, RoutedEventArgs e)
        {
           // This is delegated to the kernel, and nothing from the filter model is saved first.
           kernel.ShowNegativeFilterDialog();
        }
    }
}
