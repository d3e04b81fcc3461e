/*
 * Drives a window where the user enters a URL and a title for an item to queue, passing edits,
 * button clicks and lifecycle events to the supplied view model, which holds all the state. Typing
 * in the URL box marks the view model as editing, and here validation is triggered by a completed
 * paste or by the Add button. Any manual change to the title clears the detected-title flag, while
 * the suggested-title link copies a suggestion in. Loading starts the view model's monitoring and
 * closing stops it, and once closed the main window is restored and raised.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shell;
using System.Windows.Threading;

namespace CytaRo
{
    public partial class AddMovieToQueueWizard : WPFWindow
    {
        private AddMovieToQueueWizardModel _viewModel = null;

        /// <summary>
        /// The view model must not be null, because every handler below dereferences it without a
        /// check; it also becomes the DataContext that the XAML bindings read.
        /// </summary>
        public AddMovieToQueueWizard(AddMovieToQueueWizardModel viewModel)
        {
            _viewModel = viewModel;

            InitializeComponent();

            this.DataContext = _viewModel;

            // Passing true registers for Executed even after the text box has marked the command
            // handled, which is the normal state after a built-in paste; without it the handler
            // would never see pastes.
            editItemUrl.textBoxNormal.AddHandler(System.Windows.Input.CommandManager.ExecutedEvent, new RoutedEventHandler(editItemUrl_CommandExecuted), true);
            // PreviewTextInput covers typed characters and PreviewKeyDown covers Back, Delete and
            // Return, which produce no text input; together they flag the URL as being edited.
            editItemUrl.textBoxNormal.PreviewTextInput += new TextCompositionEventHandler(editItemUrl_PreviewTextInput);
            editItemUrl.textBoxNormal.PreviewKeyDown += new KeyEventHandler(editItemUrl_PreviewKeyDown);
            editItemTitle.textBoxNormal.AddHandler(System.Windows.Input.CommandManager.ExecutedEvent, new RoutedEventHandler(editItemTitle_CommandExecuted), true);
            editItemTitle.textBoxNormal.PreviewTextInput += new TextCompositionEventHandler(editItemTitle_PreviewTextInput);
            editItemTitle.textBoxNormal.PreviewKeyDown += new KeyEventHandler(editItemTitle_PreviewKeyDown);



        }

        // Title detection logic.

        private void editItemUrl_CommandExecuted(object sender, RoutedEventArgs e)
        {
            // A handled paste means text was inserted, so the edit is treated as finished at once:
            // editing is cleared, any earlier suggested title and duplicate flag are reset, and
            // validation runs immediately.
            if ((e as ExecutedRoutedEventArgs).Command == ApplicationCommands.Paste)
            {
                if (e.Handled)
                {
                    _viewModel.IsEditingUrl = false;
                    _viewModel.SuggestedTitle = string.Empty;
                    _viewModel.ItemAlreadyAdded = false;
                    _viewModel.ValidateUrl(null);
                }
            }
        }

        private void editItemUrl_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            _viewModel.IsEditingUrl = true;
        }

        private void editItemUrl_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the live keyboard state rather than e.Key, so the URL is
            // flagged as edited if any of these three keys is held when any key goes down.
            if (System.Windows.Input.Keyboard.IsKeyDown(Key.Back) ||
                System.Windows.Input.Keyboard.IsKeyDown(Key.Delete) ||
                System.Windows.Input.Keyboard.IsKeyDown(Key.Return))
            {
                _viewModel.IsEditingUrl = true;
            }
        }

        /// <summary>
        /// A paste replaces the title with user input, so the title is no longer treated as
        /// detected.
        /// </summary>
        private void editItemTitle_CommandExecuted(object sender, RoutedEventArgs e)
        {
            if ((e as ExecutedRoutedEventArgs).Command == ApplicationCommands.Paste)
            {
                if (e.Handled)
                {
                    _viewModel.IsTitleDetected = false;
                }
            }
        }

        private void editItemTitle_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            _viewModel.IsTitleDetected = false;
        }

        /// <summary>
        /// Every key press, including navigation keys such as the arrows, clears the detected flag,
        /// not only keys that change the text.
        /// </summary>
        private void editItemTitle_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            _viewModel.IsTitleDetected = false;
        }

        public void Restore()
        {
            this.WindowState = WindowState.Normal;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void CaptureSessionHeaderControl_Minimize(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            // Simulate lost focus on the URL control to finaize the URL validation without
            // having to shift the focus.
            if (_viewModel.IsEditingUrl)
            {
                _viewModel.IsEditingUrl = false;
                _viewModel.ValidateUrl(null);
            }

            // Only after the above simulated lost focus is the URL is deemed valid we
            // are allowed to add the item.

            if (_viewModel.CanAddItem)
                _viewModel.AddItem();
        }

        private void buttonAddAnother_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.ResetItem();
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
                   
        /// <summary>
        /// Monitoring is started here and stopped in WPFWindow_Closing, so a window that loads
        /// pairs one start with one stop.
        /// </summary>
        private void WPFWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _viewModel.StartMonitoring();
        }

        private void WPFWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _viewModel.StopMonitoring();
        }

        /// <summary>
        /// This ensures the main window is brought top, too, when the user decides to put
        /// AddMovieToQueueWizard to the top that is currently covered by the main window.
        /// </summary>
        private void WPFWindow_Closed(object sender, EventArgs e)
        {                     
            BringMainWindowToFront();
        }
          
        private void BringMainWindowToFront()
        {          
            // Queued at Background priority, so it runs after the dispatcher has finished
            // higher-priority work from the close instead of inside the Closed handler itself.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)delegate()
            {
                Window mainWindow = System.Windows.Application.Current.MainWindow;

                // With no main window nothing is done; a minimized one is set to Normal before
                // GUIUtils.PopWindowToFront is asked to raise it.
                if (mainWindow != null)
                {
                    if (mainWindow.WindowState == WindowState.Minimized)
                        mainWindow.WindowState = WindowState.Normal;

                    GUIUtils.PopWindowToFront(mainWindow);
                }
            });                     
        }

        /// <summary>
        /// Accepting the suggestion copies it into Title and then clears SuggestedTitle, so the
        /// suggestion is empty once used.
        /// </summary>
        private void hyperlinkSuggestedTitle_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.Title = _viewModel.SuggestedTitle;
            _viewModel.SuggestedTitle = string.Empty;
        }
    }
}
