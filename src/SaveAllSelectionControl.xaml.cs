/*
 * A user control that passes its button click on to a callback the host supplies through
 * setClickedAction. Until a callback is set, clicks do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// SaveAllSelectionControl.xaml
    /// </summary>
    public partial class SaveAllSelectionControl : UserControl
    {
        private Action actionOnClicked = null;

        public SaveAllSelectionControl()
        {
            InitializeComponent();
        }

        public void setClickedAction(Action action)
        {
            actionOnClicked = action;
        }

        private void WPFButton_Click(object sender, RoutedEventArgs e)
        {
            // A later call to setClickedAction replaces the earlier callback, so only the latest
            // one runs.
            if (null != actionOnClicked)
            {
                actionOnClicked();
            }
        }
    }
}
