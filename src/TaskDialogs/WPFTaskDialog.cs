/*
 * A modal WPF window that shows a task dialog described by a TaskDialogOptions object and records
 * what the user chose in a TaskDialogResult, which ShowTaskDialog returns once the window closes.
 * The constructor copies the options into window properties and fills four item lists (common,
 * custom, command and radio buttons); Window_Loaded then applies default selections and visibility
 * rules, because item containers only exist after layout. Most user actions pass through
 * InvokeCallback, which lets the options' callback veto a close or a navigation, reset the timer
 * or report a text box error. The explicit IActiveTaskDialog members let that callback drive the
 * open dialog by index: clicking buttons, enabling them, and changing the progress bar, texts and
 * icons.
 */
#nullable enable
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using TormeraComponents.Utils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Threading;
using Application = System.Windows.Application;
using Control = System.Windows.Controls.Control;
using TaskDialogInterop;

namespace CytaRo.TaskDialogs
{
    public partial class WPFTaskDialog : WPFDialog, IActiveTaskDialog
    {
        /// <summary>
        /// Registered as dependency properties, so setting them raises WPF change notifications for
        /// anything bound to them. The constructor fills either the custom or the standard icon
        /// from the options, and the UpdateMainIcon and UpdateFooterIcon members change them later.
        /// </summary>
        public static readonly DependencyProperty MainIconLocalProperty = 
            DependencyProperty.Register("MainIconLocal", typeof(TaskDialogIcon), typeof(WPFTaskDialog));
        public static readonly DependencyProperty CustomMainIconLocalProperty = 
            DependencyProperty.Register("CustomMainIconLocal", typeof(object), typeof(WPFTaskDialog));

        public static readonly DependencyProperty FooterIconLocalProperty = 
            DependencyProperty.Register("FooterIconLocal", typeof(TaskDialogIcon), typeof(WPFTaskDialog));
        public static readonly DependencyProperty CustomFooterIconLocalProperty = 
            DependencyProperty.Register("CustomFooterIconLocal", typeof(object), typeof(WPFTaskDialog));

        /// <summary>
        /// Written only by UpdateTextBox from the callback's reply. It becomes null whenever there
        /// is no callback or the callback returns no message.
        /// </summary>
        public static readonly DependencyProperty TextBoxErrorMessageProperty = 
            DependencyProperty.Register("TextBoxErrorMessage", typeof(string), typeof(WPFTaskDialog));

        /// <summary>
        /// Shared by every handler below and also set as the window's DataContext. Notification
        /// args carry it to the callback as Config.
        /// </summary>
        private TaskDialogOptions options;
        /// <summary>
        /// Fires every 200 ms, but only if EnableCallbackTimer started it in the constructor.
        /// OnClosed stops it, so no Timer notification comes after Closed.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(200) };
        /// <summary>
        /// Counts ticks since the start or since the last reset. After five ticks it is 5, roughly
        /// one second.
        /// </summary>
        private uint timerTicks;

        /// <summary>
        /// Created once in the constructor and changed in place by the click, text and check box
        /// handlers, so the caller of ShowTaskDialog sees every field set before closing.
        /// </summary>
        public TaskDialogResult TaskDialogResult { get; }

        /// <summary>
        /// ShowDialog blocks until the window has closed, so the result returned here is final. A
        /// close by Esc or by the window frame leaves Result at whatever was last set, which is
        /// Cancel by default.
        /// </summary>
        public TaskDialogResult ShowTaskDialog()
        {
            this.ShowDialog();
            return TaskDialogResult;
        }

        public TaskDialogIcon MainIconLocal
        {
            get => (TaskDialogIcon)GetValue(MainIconLocalProperty);
            set => SetValue(MainIconLocalProperty, value);
        }

        public new object CustomMainIconLocal
        {
            get => GetValue(CustomMainIconLocalProperty);
            set => SetValue(CustomMainIconLocalProperty, value);
        }

        public TaskDialogIcon FooterIconLocal
        {
            get => (TaskDialogIcon)GetValue(FooterIconLocalProperty);
            set => SetValue(FooterIconLocalProperty, value);
        }

        public new object CustomFooterIconLocal
        {
            get => GetValue(CustomFooterIconLocalProperty);
            set => SetValue(CustomFooterIconLocalProperty, value);
        }

        public string TextBoxErrorMessage
        {
            get => (string)GetValue(TextBoxErrorMessageProperty);
            set => SetValue(TextBoxErrorMessageProperty, value);
        }

        public WPFTaskDialog(TaskDialogOptions options)
        {
            // Cancel is the starting value, so a dialog closed without any button reports Cancel.
            TaskDialogResult = new TaskDialogResult()
            {
                Result = TaskDialogSimpleResult.Cancel
            };

            this.options = options;
            DataContext = options;
            InitializeComponent();

            // Falls back to the application's main window when no owner is given or the given
            // owner is not visible.
            this.Owner = options.Owner?.IsVisible == true ? options.Owner : Application.Current.MainWindow;
            // An empty or null title is replaced by the application's GUI name.
            Title = (string.IsNullOrEmpty(options.Title)) ? TormeraComponents.MainWndStatus.Instance.AppNameForGui : options.Title;

            OkContent = null;
            CancelContent = null;

            // Only positive limits are applied; zero or negative values keep the window's own
            // defaults.
            if (options.MinWidth > 0)
            {
                MinWidth = options.MinWidth;
            }
            if (options.MinHeight > 0)
            {
                MinHeight = options.MinHeight;
            }
            else
            {
                // Without an explicit minimum height, the content scroller is capped at 200, so
                // long content scrolls instead of stretching the window.
                contentScrollViewer.MaxHeight = 200;
            }
            if (options.MaxWidth > 0)
            {
                MaxWidth = options.MaxWidth;
            }
            // A custom icon object takes precedence; the standard icon enum is used only when no
            // custom icon is given.
            if (options.CustomMainIcon != null)
            {
                CustomMainIconLocal = options.CustomMainIcon;
            }
            else
            {
                MainIconLocal = options.MainIcon;
            }

            if (options.CustomFooterIcon != null)
            {
                CustomFooterIconLocal = options.CustomFooterIcon;
            }
            else
            {
                FooterIconLocal = options.FooterIcon;
            }

            // With no buttons of any kind, a Close button is added so the user always has
            // something to press. This writes back into the shared options object, which
            // OnApplyTemplate reads later.
            if (options.CommonButtons == 0 && !(options.CommandButtons?.Length > 0) && !(options.CustomButtons?.Length > 0))
            {
                options.CommonButtons = TaskDialogCommonButtons.Close;
            }
            if (options.CommonButtons != TaskDialogCommonButtons.None)
            {
                CreateCommonButtons(options.CommonButtons);
            }
            if (options.CustomButtons?.Length > 0)
            {
                CreateCustomButtons();
            }
            if (options.CommandButtons?.Length > 0)
            {
                CreateCommandButtons(options.CommandButtons);
            }
            if (options.RadioButtons?.Length > 0)
            {
                CreateRadioButtons(options.RadioButtons);
            }

            // The initial check state is applied only when a verification text exists.
            if (!string.IsNullOrEmpty(options.VerificationText))
            {
                checkBox.IsChecked = options.VerificationByDefault;
            }
            if (!string.IsNullOrEmpty(options.TextBoxContent))
            {
                textBox.Text = options.TextBoxContent;
            }

            // PreviewKeyDown runs before focused children handle the key, so Esc is seen even
            // while the text box has focus.
            this.PreviewKeyDown += HandleEsc;
            if (options.EnableCallbackTimer)
            {
                timer.Tick += (s, e) =>
                {
                    // The pre-increment makes the first notification report 1, not 0.
                    var args = new TaskDialogNotificationArgs(TaskDialogNotificationType.Timer) { TimerTickCount = ++timerTicks };
                    // When the callback asks for a reset, the count restarts, so the following
                    // tick reports 1 again. A null reply (no callback or an exception) never
                    // resets the count.
                    if (InvokeCallback(args)?.ResetTimer == true)
                    {
                        timerTicks = 0;
                    }
                };
                timer.Start();
            }
        }

        /// <summary>
        /// Close still runs OnClosing, so the callback can veto an Esc close. Result is not touched
        /// here and stays Cancel unless a handler set it earlier.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (options.AllowDialogCancellation && e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The pattern is false for a null index, so an unset default selects nothing.
            if (options.DefaultButtonIndex is >= 0)
            {
                SelectButton(options.DefaultButtonIndex.GetValueOrDefault());
            }
            if (options.DefaultRadioButtonIndex is >= 0)
            {
                // The radio list holds no Button, so SetBtnAsDefault falls back to checking the
                // RadioButton at that index.
                SetBtnAsDefault(radioButtonsList, options.DefaultRadioButtonIndex.GetValueOrDefault());
            }

            ApplyVisibilityRules();

            // Run once on load so the callback validates the initial text and TextBoxResult is
            // filled even if the user never types.
            if (textBox.IsVisible)
            {
                UpdateTextBox();
                textBox.Focus();
            }

            // Sent last, after defaults and visibility are in place, so the callback sees the
            // finished dialog.
            InvokeCallback(TaskDialogNotificationType.Initialized);
        }

        /// <summary>
        /// Custom buttons hide the common ones; command buttons hide both the radio and the custom
        /// lists. With custom and command buttons both given, only the command buttons stay
        /// visible.
        /// </summary>
        private void ApplyVisibilityRules()
        {
            if (options.CustomButtons?.Length > 0)
            {
                commonButtonsList.Visibility = Visibility.Collapsed;
            }
            if (options.CommandButtons?.Length > 0)
            {
                radioButtonsList.Visibility = customButtonsList.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The exit button is hidden when cancellation is not allowed and the dialog has buttons.
        /// For example, AllowDialogCancellation false with OkCancel hides it, so the dialog must be
        /// answered through a button. The minimize button is always hidden when the template has
        /// one.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (!options.AllowDialogCancellation && !(options.CommonButtons == TaskDialogCommonButtons.None && !(options.CustomButtons?.Length > 0) && !(options.CommandButtons?.Length > 0))
                && Template.FindName("buttonExit", this) is FrameworkElement exitBtn)
            {
                exitBtn.Visibility = Visibility.Collapsed;
            }

            if (Template.FindName("buttonMinimize", this) is FrameworkElement minBtn)
            {
                minBtn.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This covers every close path: buttons, Esc, the frame and IActiveTaskDialog clicks.
        /// Button handlers write the result before calling Close, so a vetoed close keeps those
        /// values in TaskDialogResult.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (InvokeCallback(TaskDialogNotificationType.Closing)?.PreventClose == true)
            {
                e.Cancel = true;
                return;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            timer.Stop();
            InvokeCallback(TaskDialogNotificationType.Closed);
        }

        #region Common Btns

        /// <summary>
        /// Maps each listed value to an ordered list of button types. That order becomes the
        /// ButtonIndex, so for YesNoCancel index 2 is Cancel. Any value not matched by a case,
        /// including None, leaves the list empty.
        /// </summary>
        private void CreateCommonButtons(TaskDialogCommonButtons commonButtons)
        {
            var CommonButtons = new List<CommonButtonTypes>();

            void AddButtons(params CommonButtonTypes[] buttonTypes)
            {
                foreach (var buttonType in buttonTypes)
                {
                    CommonButtons.Add(buttonType);
                }
            }

            switch (commonButtons)
            {
                case TaskDialogCommonButtons.Close:
                    AddButtons(CommonButtonTypes.Close);
                    break;
                case TaskDialogCommonButtons.YesNo:
                    AddButtons(CommonButtonTypes.Yes, CommonButtonTypes.No);
                    break;
                case TaskDialogCommonButtons.YesNoCancel:
                    AddButtons(CommonButtonTypes.Yes, CommonButtonTypes.No, CommonButtonTypes.Cancel);
                    break;
                case TaskDialogCommonButtons.OkCancel:
                    AddButtons(CommonButtonTypes.Ok, CommonButtonTypes.Cancel);
                    break;
                case TaskDialogCommonButtons.RetryCancel:
                    AddButtons(CommonButtonTypes.Retry, CommonButtonTypes.Cancel);
                    break;
                case TaskDialogCommonButtons.Cancel:
                    AddButtons(CommonButtonTypes.Cancel);
                    break;
                case TaskDialogCommonButtons.Ok:
                    AddButtons(CommonButtonTypes.Ok);
                    break;
                case TaskDialogCommonButtons.None:
                default:
                    break;
            }

            commonButtonsList.ItemsSource = CommonButtons;
        }

        private void commonBtn_Click(object sender, RoutedEventArgs e)
        {
            OnCommonBtnClick(sender);
        }

        /// <summary>
        /// The clicked element's DataContext is the enum value itself. Each type appears at most
        /// once in any list built above, so IndexOf gives the clicked button's position. If the
        /// callback sets PreventClose, neither the result nor the window changes.
        /// </summary>
        private void OnCommonBtnClick(object sender)
        {
            if (sender is FrameworkElement elem)
            {
                if (elem.DataContext is CommonButtonTypes commonButtonType)
                {
                    var buttonIndex = commonButtonsList.Items.IndexOf(elem.DataContext);
                    if (InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.ClickedCommonButton) { ButtonIndex = buttonIndex })?.PreventClose == true)
                    {
                        return;
                    }
                    switch (commonButtonType)
                    {
                        case CommonButtonTypes.Yes:
                            SetSimpleResult(TaskDialogSimpleResult.Yes);
                            break;
                        case CommonButtonTypes.No:
                            SetSimpleResult(TaskDialogSimpleResult.No);
                            break;
                        case CommonButtonTypes.Retry:
                            SetSimpleResult(TaskDialogSimpleResult.Retry);
                            break;
                        case CommonButtonTypes.Ok:
                            SetSimpleResult(TaskDialogSimpleResult.Ok);
                            break;
                        case CommonButtonTypes.Cancel:
                            SetSimpleResult(TaskDialogSimpleResult.Cancel);
                            break;
                        case CommonButtonTypes.Close:
                            SetSimpleResult(TaskDialogSimpleResult.Close);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The result is written before Close, so OnClosing's callback already sees it.
        /// </summary>
        private void SetSimpleResult(TaskDialogSimpleResult simpleResult)
        {
            this.TaskDialogResult.Result = simpleResult;
            this.Close();
        }

        public enum CommonButtonTypes
        {
            Yes,
            No,
            Retry,
            Ok,
            Cancel,
            Close
        }
        #endregion

        #region Custom Btns

        /// <summary>
        /// The options array is used directly as ItemsSource, so a button's index equals its array
        /// index.
        /// </summary>
        private void CreateCustomButtons()
        {
            customButtonsList.ItemsSource = options.CustomButtons;
        }

        private void customBtn_Click(object sender, RoutedEventArgs e)
        {
            OnCustomBtnClick(sender);
        }

        /// <summary>
        /// IndexOf returns the first matching item, so equal entries in CustomButtons report the
        /// index of the first one.
        /// </summary>
        private void OnCustomBtnClick(object sender)
        {

            var buttonIndex = customButtonsList.Items.IndexOf((sender as FrameworkElement).DataContext);
            if (InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.ClickedCustomButton) { ButtonIndex = buttonIndex })?.PreventClose == true)
            {
                return;
            }
            TaskDialogResult.Result = TaskDialogSimpleResult.CustomButtonClicked;
            TaskDialogResult.CustomButtonResult = buttonIndex;
            this.Close();
        }
        #endregion

        #region Command Btns
        /// <summary>
        /// Each entry is wrapped in a MainInstructionAndContent built with the NewLine separator.
        /// The wrappers, not the raw strings, form the ItemsSource, and their order matches the
        /// input array.
        /// </summary>
        private void CreateCommandButtons(string[] commandButtonsInputList)
        {
            var commandButtons = new List<MainInstructionAndContent>();
            foreach (var item in commandButtonsInputList)
            {
                commandButtons.Add(new MainInstructionAndContent(item, MainInstructionAndContent.Separator.NewLine));
            }
            commandButtonsList.ItemsSource = commandButtons;
        }

        private void commandBtn_Click(object sender, RoutedEventArgs e)
        {
            OnCommandBtnClick(sender);
        }

        /// <summary>
        /// Same flow as custom buttons, but the index goes to CommandButtonResult.
        /// </summary>
        private void OnCommandBtnClick(object sender)
        {
            var buttonIndex = commandButtonsList.Items.IndexOf((sender as FrameworkElement).DataContext);
            if (InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.ClickedCommandButton) { ButtonIndex = buttonIndex })?.PreventClose == true)
            {
                return;
            }
            TaskDialogResult.Result = TaskDialogSimpleResult.CommandButtonClicked;
            TaskDialogResult.CommandButtonResult = buttonIndex;
            this.Close();
        }
        #endregion

        #region Radio Btns

        private void CreateRadioButtons(string[] radioButtonsInputList)
        {
            var radioButtons = new List<MainInstructionAndContent>();
            foreach (var item in radioButtonsInputList)
            {
                radioButtons.Add(new MainInstructionAndContent(item, MainInstructionAndContent.Separator.NewLine));
            }
            radioButtonsList.ItemsSource = radioButtons;
        }

        private void radioBtn_Click(object sender, RoutedEventArgs e)
        {
            OnRadioBtnClick(sender);
        }

        /// <summary>
        /// Radio clicks never close the dialog and ignore the callback's reply. They only record
        /// the latest selection, so the last radio clicked before closing wins.
        /// </summary>
        private void OnRadioBtnClick(object sender)
        {
            var buttonIndex = radioButtonsList.Items.IndexOf((sender as FrameworkElement).DataContext);
            InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.ClickedRadioButton) { ButtonIndex = buttonIndex });
            TaskDialogResult.RadioButtonResult = buttonIndex;
        }
        #endregion

        #region TextBox

        /// <summary>
        /// Only notifies the callback with the current text; the result and the window are left
        /// unchanged.
        /// </summary>
        private void textBoxBtn_Click(object sender, RoutedEventArgs e)
        {
            InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.ClickedTextBoxButton) { TextBoxContent = textBox.Text });
        }
        #endregion

        /// <summary>
        /// The result keeps the nullable check state, while the callback gets true only when the
        /// box is checked, so an indeterminate state reads as false there.
        /// </summary>
        private void checkBox_changed(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox cb)
            {
                this.TaskDialogResult.VerificationChecked = cb.IsChecked;
                InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.VerificationClicked)
                {
                    VerificationFlagChecked = cb.IsChecked == true
                });
            }
        }

        /// <summary>
        /// Runs validation on every text change, not only when the dialog closes.
        /// </summary>
        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateTextBox();
        }

        private void textBox_GotFocus(object sender, RoutedEventArgs e)
        {
            InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.TextBoxFocused) { TextBoxContent = textBox.Text });
        }

        /// <summary>
        /// The callback sees the URI's original string and can suppress navigation. Otherwise
        /// AbsoluteUri is opened; it throws for a relative URI, and that exception, like any
        /// failure of the opener, is logged instead of raised.
        /// </summary>
        private void onHyperlinkClicked(object sender, RequestNavigateEventArgs e)
        {
            if (InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.HyperlinkClicked) { Hyperlink = e.Uri.OriginalString })?.PreventHyperlinkNavigate != true)
            {
                try
                {
                    BrowsingHelper.openUrl(e.Uri.AbsoluteUri, true);
                }
                catch (Exception ex)
                {
                    Logger.Instance().WriteLog(LogLevels.ERROR, $"WPFTaskDialog.content_HyperlinkClicked didn't succeed {ex.Message}");
                }
            }
        }

        #region General Helpers

        private TaskDialogCallbackResult? InvokeCallback(TaskDialogNotificationType notification)
        {
            return InvokeCallback(new TaskDialogNotificationArgs(notification));
        }

        /// <summary>
        /// Dialog and Config are stamped on every call, so the callback can drive this window
        /// through IActiveTaskDialog. It returns null when there is no callback or the callback
        /// throws. Callers test the reply with == true or != true, so null always counts as no
        /// objection.
        /// </summary>
        private TaskDialogCallbackResult? InvokeCallback(TaskDialogNotificationArgs e)
        {
            try
            {
                e.Dialog = this;
                e.Config = options;
                return options.Callback?.Invoke(e);
            }
            catch (Exception rsex)
            {
                BelsaTra.Utils.Logger.Instance().WriteLog(LogLevels.ERROR, $"WPFTaskDialog.InvokeCallback didn't succeed; Args: {e.Notification} {rsex.Message}");
            }

            return null;
        }

        /// <summary>
        /// A single DefaultButtonIndex applies to the first non-empty list, in the order command,
        /// custom, common. With two command buttons and OkCancel, index 1 marks the second command
        /// button, not Cancel.
        /// </summary>
        private void SelectButton(int index)
        {
            if (commandButtonsList.Items.Count > 0)
            {
                SetBtnAsDefault(commandButtonsList, index);
            }
            else if (customButtonsList.Items.Count > 0)
            {
                SetBtnAsDefault(customButtonsList, index);
            }
            else
            {
                SetBtnAsDefault(commonButtonsList, index);
            }
        }

        /// <summary>
        /// IsDefault makes Enter activate that button. When the container holds no Button, the
        /// RadioButton at the same index is checked. An index with no container changes nothing.
        /// </summary>
        private void SetBtnAsDefault(ItemsControl list, int index)
        {
            var btn = GetBtnFromIndex(list, index);
            if (btn != null)
            {
                btn.IsDefault = true;
            }
            else
            {
                var radioBtn = GetRadioBtnFromIndex(list, index);
                if (radioBtn != null)
                {
                    radioBtn.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// ContainerFromIndex returns null until containers are generated or when the index is out
        /// of range; both cases yield null here.
        /// </summary>
        private Button GetBtnFromIndex(ItemsControl list, int index)
        {
            if (list.ItemContainerGenerator.ContainerFromIndex(index) is FrameworkElement elem)
            {
                var btn = GUIUtils.FindVisualChild<Button>(elem);
                if (btn != null)
                {
                    return btn;
                }
            }

            return null;
        }

        private RadioButton GetRadioBtnFromIndex(ItemsControl list, int index)
        {
            if (list.ItemContainerGenerator.ContainerFromIndex(index) is FrameworkElement elem)
            {
                var btn = GUIUtils.FindVisualChild<RadioButton>(elem);
                if (btn != null)
                {
                    return btn;
                }
            }

            return null;
        }

        /// <summary>
        /// The error message is replaced on every change and cleared when the callback returns
        /// nothing. TextBoxResult always tracks the current text.
        /// </summary>
        private void UpdateTextBox()
        {
            var e = InvokeCallback(new TaskDialogNotificationArgs(TaskDialogNotificationType.TextBoxChanged) { TextBoxContent = textBox.Text });
            TextBoxErrorMessage = e?.TextBoxErrorMessage;
            TaskDialogResult.TextBoxResult = textBox.Text;
        }

        #endregion

        /// <summary>
        /// The container is passed as the sender; its DataContext is the item, so OnCommandBtnClick
        /// finds the same index. This returns true whenever the container exists, even if the
        /// callback vetoes the close.
        /// </summary>
        bool IActiveTaskDialog.ClickCommandButton(int index)
        {
            if (commandButtonsList.ItemContainerGenerator.ContainerFromIndex(index) is FrameworkElement btn)
            {
                OnCommandBtnClick(btn);
                return true;
            }
            return false;
        }

        bool IActiveTaskDialog.ClickCommonButton(int index)
        {
            if (commonButtonsList.ItemContainerGenerator.ContainerFromIndex(index) is FrameworkElement btn)
            {
                OnCommonBtnClick(btn);
                return true;
            }
            return false;
        }

        bool IActiveTaskDialog.ClickCustomButton(int index)
        {
            if (customButtonsList.ItemContainerGenerator.ContainerFromIndex(index) is FrameworkElement btn)
            {
                OnCustomBtnClick(btn);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The radio button is checked first so the window shows the selection, then the usual
        /// notification and result update follow.
        /// </summary>
        bool IActiveTaskDialog.ClickRadioButton(int index)
        {
            if (radioButtonsList.ItemContainerGenerator.ContainerFromIndex(index) is FrameworkElement btn)
            {
                var radioBtn = GetRadioBtnFromIndex(radioButtonsList, index);
                if (radioBtn != null)
                {
                    radioBtn.IsChecked = true;
                }
                OnRadioBtnClick(btn);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only sets the check state, with optional focus; no notification is sent from here
        /// directly.
        /// </summary>
        void IActiveTaskDialog.ClickVerification(bool checkedState, bool setKeyboardFocusToCheckBox)
        {
            checkBox.IsChecked = checkedState;
            if (setKeyboardFocusToCheckBox)
            {
                checkBox.Focus();
            }
        }

        void IActiveTaskDialog.SetCommandButtonEnabledState(int index, bool enabled)
        {
            var btn = GetBtnFromIndex(commandButtonsList, index);
            if (btn != null)
            {
                btn.IsEnabled = enabled;
            }
        }

        void IActiveTaskDialog.SetCommonButtonEnabledState(int index, bool enabled)
        {
            var btn = GetBtnFromIndex(commonButtonsList, index);
            if (btn != null)
            {
                btn.IsEnabled = enabled;
            }
        }

        void IActiveTaskDialog.SetCustomButtonEnabledState(int index, bool enabled)
        {
            var btn = GetBtnFromIndex(customButtonsList, index);
            if (btn != null)
            {
                btn.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Switches between the shared action style and the dialog's commonBtn_Style resource.
        /// FindResource throws if that resource cannot be found.
        /// </summary>
        void IActiveTaskDialog.SetCustomButtonHighlightState(int index, bool highlighted)
        {
            var btn = GetBtnFromIndex(customButtonsList, index);
            if (btn != null)
            {
                btn.Style = (highlighted ? GUIUtils.GetResource("Style_StandardButton_Action") : this.FindResource("commonBtn_Style")) as System.Windows.Style;
            }
        }

        void IActiveTaskDialog.SetTextBoxButtonEnabledState(bool enabled)
        {
            textBoxBtn.IsEnabled = enabled;
        }

        void IActiveTaskDialog.SetRadioButtonEnabledState(int index, bool enabled)
        {
            var btn = GetRadioBtnFromIndex(radioButtonsList, index);
            if (btn != null)
            {
                btn.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// The return value tells the caller whether the bar is actually shown.
        /// </summary>
        bool IActiveTaskDialog.SetMarqueeProgressBar(bool marquee)
        {
            progressBar.IsIndeterminate = marquee;
            return progressBar.IsVisible;
        }

        void IActiveTaskDialog.SetProgressBarMarquee(bool marquee, int speed)
        {
            // The indeterminate bar runs at its own pace: the speed has nothing to set.
            ((IActiveTaskDialog)this).SetMarqueeProgressBar(marquee);
        }

        /// <summary>
        /// A state not listed in a case leaves the color as it was. The return value again reports
        /// whether the bar is visible.
        /// </summary>
        bool IActiveTaskDialog.SetProgressBarState(ProgressBarState newState)
        {
            switch (newState)
            {
                case ProgressBarState.Normal:
                    progressBar.Foreground = Brushes.Green;
                    break;
                case ProgressBarState.Error:
                    progressBar.Foreground = Brushes.Red;
                    break;
                case ProgressBarState.Paused:
                    progressBar.Foreground = Brushes.Yellow;
                    break;
            }
            return progressBar.IsVisible;
        }

        /// <summary>
        /// Both limits are always applied, but true comes back only for a visible bar with a
        /// non-negative minimum below the maximum. (0, 100) on a visible bar gives true; (50, 50)
        /// gives false.
        /// </summary>
        bool IActiveTaskDialog.SetProgressBarRange(short minRange, short maxRange)
        {
            progressBar.Minimum = minRange;
            progressBar.Maximum = maxRange;
            return progressBar.IsVisible && minRange >= 0 && maxRange > minRange;
        }

        /// <summary>
        /// Returns the previous value rounded by Convert.ToInt32. With range 0–100 and value 30,
        /// setting 80 returns 30; setting 150 returns 0 and leaves the value at 30, which cannot be
        /// told apart from an old position of 0.
        /// </summary>
        int IActiveTaskDialog.SetProgressBarPosition(int newPosition)
        {
            if (newPosition >= progressBar.Minimum && newPosition <= progressBar.Maximum)
            {
                var oldPos = System.Convert.ToInt32(progressBar.Value);
                progressBar.Value = newPosition;
                return oldPos;
            }
            return 0;
        }

        /// <summary>
        /// A null or empty title is refused with false, so the title can't be cleared this way.
        /// </summary>
        bool IActiveTaskDialog.SetWindowTitle(string title)
        {
            if (!string.IsNullOrEmpty(title))
            {
                Title = title;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Also makes the content visible. As with the other text setters, empty input is refused,
        /// so text can't be hidden or cleared through here.
        /// </summary>
        bool IActiveTaskDialog.SetContent(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                this.content.Text = content;
                this.content.Visibility = Visibility.Visible;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the text box as well. An empty string is refused, so the box can't be emptied this
        /// way.
        /// </summary>
        bool IActiveTaskDialog.SetTextBoxContent(string newText)
        {
            if (!string.IsNullOrEmpty(newText))
            {
                textBox.Text = newText;
                textBox.Visibility = Visibility.Visible;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether the button is enabled, not whether the content changed.
        /// </summary>
        bool IActiveTaskDialog.SetTextBoxButtonContent(object newContent)
        {
            textBoxBtn.Content = newContent;
            return textBoxBtn.IsEnabled;
        }

        bool IActiveTaskDialog.FocusTextBox()
        {
            return textBox.Focus();
        }

        /// <summary>
        /// Focus and select-all happen only when there is text; an empty box returns false without
        /// taking focus.
        /// </summary>
        bool IActiveTaskDialog.SelectTextBox()
        {
            if (!string.IsNullOrEmpty(textBox.Text))
            {
                textBox.Focus();
                textBox.SelectAll();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reveals the footer text on success; null or empty footer text returns false and changes
        /// nothing.
        /// </summary>
        bool IActiveTaskDialog.SetFooter(string footer)
        {
            if (!string.IsNullOrEmpty(footer))
            {
                footerText.Text = footer;
                footerText.Visibility = Visibility.Visible;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule as the other setters: non-empty text is applied and made visible, anything
        /// else returns false.
        /// </summary>
        bool IActiveTaskDialog.SetMainInstruction(string mainInstruction)
        {
            if (!string.IsNullOrEmpty(mainInstruction))
            {
                MainInstruction.Text = mainInstruction;
                this.MainInstruction.Visibility = Visibility.Visible;
                return true;
            }
            return false;
        }

        bool IActiveTaskDialog.SetSecondaryInstruction(string secondaryInstruction)
        {
            if (!string.IsNullOrEmpty(secondaryInstruction))
            {
                SecondaryInstruction.Text = secondaryInstruction;
                SecondaryInstruction.Visibility = Visibility.Visible;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each UpdateMainIcon overload writes only its own property; the other icon property keeps
        /// its value.
        /// </summary>
        void IActiveTaskDialog.UpdateMainIcon(TaskDialogIcon icon)
        {
            MainIconLocal = icon;
        }

        void IActiveTaskDialog.UpdateMainIcon(object icon)
        {
            CustomMainIconLocal = icon;
        }

        /// <summary>
        /// Same split for the footer: the enum overload sets FooterIconLocal and the object
        /// overload sets CustomFooterIconLocal.
        /// </summary>
        void IActiveTaskDialog.UpdateFooterIcon(TaskDialogIcon icon)
        {
            FooterIconLocal = icon;
        }

        void IActiveTaskDialog.UpdateFooterIcon(object icon)
        {
            CustomFooterIconLocal = icon;
        }

    }
} // End of namespace
