using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// SessionTagsDialog
    /// </summary>
    public partial class SessionTagsDialog : WPFWindow
    {
        public SessionTagsDialog()
        {
            InitializeComponent();
            // Together with the digit-only filter, this keeps the year within 0 to 9999.
            Year.TextBoxNormal.MaxLength = 4;

            // Placeholder text for the genre combo: the resource "X" becomes "(X)".
            // genreCombo_SelectionChanged compares items against this exact string.
            textForGenreCombo = GUIUtils.GetStringResource("SessionTagsDialog_Auto_Detected");
            textForGenreCombo = textForGenreCombo.Insert(0, "(");
            textForGenreCombo = textForGenreCombo.Insert(textForGenreCombo.Length, ")");
            genreComboDefaultTextBox.Text = textForGenreCombo;
        }

        /// <summary>
        /// Sets the genre list to show the translated strings.
        /// </summary>
        /// <param name="genres">translated genres based on actual locale</param>
        public void SetGenreList(Dictionary<String, String>.KeyCollection genres)
        { 
            genreCombo.ItemsSource = genres;
        }

        private string textForGenreCombo;

        /// <summary>
        /// Closes the dialog with a positive result
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Closes the dialog and marks the session tags to be turned off
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void turnOffButton_Click(object sender, RoutedEventArgs e)
        {
            // Must be set before DialogResult, because setting DialogResult closes the window and
            // the Closing handler reads turnOff.
            turnOff = true;
            this.DialogResult = false;
        }

        /// <summary>
        /// Prevents the "Year-TextBox" to get any text other than numbers
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if( e.Source == this.Year)
            {
                // Input passes only if it converts to an Int32: a digit passes, a letter or a lone
                // sign does not.
                e.Handled = !AreAllValidNumericChars(e.Text);
                base.OnPreviewTextInput(e);
            }
        }

        /// <summary>
        /// Checks whether the text can be converted to an integer
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool AreAllValidNumericChars(string str)
        {
            try
            {
                Convert.ToInt32(str);
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }

        public bool turnOff { get; private set; }

        /// <summary>
        /// Picking the placeholder clears the selection and removes it from the list. Picking a
        /// genre puts the placeholder first, so it can be chosen to clear again.
        /// </summary>
        private void genreCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (genreCombo.SelectedItem != null)
            {
                if (genreCombo.SelectedItem.ToString().Equals(this.textForGenreCombo) == true)
                {
                    // Changing the selection and ItemsSource here raises this handler again; with
                    // no selection it only updates the default text.
                    genreCombo.SelectedItem = null;
                    // Erst die Liste in ein List-Objekt umwandeln, dann den string aus der Liste löschen und zuletzt das List-Objekt als ItemSource setzen.

                    List<string> list = new List<string>();
                    foreach (String item in genreCombo.Items)
                    {
                        list.Add(item);
                    }
                    list.Remove(this.textForGenreCombo);
                    genreCombo.ItemsSource = list;

                }
                else
                {
                    if (genreCombo.SelectedItem.ToString().Equals(this.textForGenreCombo) != true &&
                        genreCombo.Items[0].Equals(this.textForGenreCombo) != true)
                    {                
                        List<string> list = new List<string>();
                        list.Insert(0, this.textForGenreCombo);
                        foreach (String item in genreCombo.Items)
                        {
                            list.Add(item);
                        }

                        genreCombo.ItemsSource = list;
                    }
                }
            }

            // The default text stays visible only while no genre is selected.
            genreComboDefaultTextBox.Visibility = genreCombo.SelectedItem == null ? Visibility.Visible : Visibility.Hidden;
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Toggles the check box from its label; a null state stays null.
            IncrementTracksNumber.IsChecked = (IncrementTracksNumber.IsChecked is Nullable<bool>) ? !IncrementTracksNumber.IsChecked : null;
        }
    }
}
