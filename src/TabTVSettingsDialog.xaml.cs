/*
 * A modal settings dialog whose OK and Cancel handlers set DialogResult, which closes the window
 * and tells the caller which button was pressed. Its bindings use a TabTVSettingDataModel created
 * in the constructor, and the caller can read it afterwards through DataModel. The
 * minimal-duration text box accepts typed digits one character at a time and blocks clipboard
 * commands. ValidMinimalDurationConverter turns that text into a flag that is true only for a
 * positive integer.
 */
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using TVPrograms;

namespace CytaRo
{
    public partial class TabTVSettings : WPFWindow
    {
        public TabTVSettings()
        {
            InitializeComponent();

            // Owner is set before the window is shown, so the dialog stays above the main window.
            Owner = App.Current.MainWindow;

            DataModel = new TabTVSettingDataModel();
            // This is set after DataModel exists, so the bindings read the model's values from the
            // start.
            DataContext = DataModel;
        }

        public TabTVSettingDataModel DataModel { get; private set; }

        private void onOK(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void onCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void textBoxMinimalDuration_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Text) && e.Text.Length == 1 && Char.IsDigit(e.Text[0]))
            { // OK !
            }
            else
            { // Block input
                // Letters, signs, whitespace and multi-character compositions are all rejected, so
                // only single decimal-digit characters get through.
                e.Handled = true;
            }
        }

        private void textBoxMinimalDuration_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Copy ||
                e.Command == ApplicationCommands.Cut ||
                e.Command == ApplicationCommands.Paste)
            {
                // Paste would get round PreviewTextInput, so blocking it keeps non-digit text out;
                // copy and cut are blocked as well.
                e.Handled = true;
            }
        }
    }

    internal class ValidMinimalDurationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value stays 0 for null, non-string, empty or unparsable input, so each of these
            // converts to false.
            int intValue = 0;

            if (null != value && value is string)
            {
                if (!string.IsNullOrEmpty(value as string))
                {
                    try
                    {
                        // "007" parses to 7 and gives true, and "-5" gives false; an overflow such
                        // as "99999999999" throws, the catch swallows it, and 0 is left.
                        intValue = Int32.Parse(value as string);
                    }
                    catch (Exception) { }
                }
            }
            return 0 < intValue ? (object)true : (object)false; // this is the converted value.
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("ValidMinimalDurationConverter ConvertBack not supported!");
        }
    }
}
