/*
 * Provides a debugging dialog that can be opened with Ctrl+Shift+D from any window whose attached
 * CanStartDebugWindow property is true. Turning that property on or off adds or removes a behavior
 * that listens for the key chord. ShowDebugWindow brings an already open instance to the front,
 * and creates a new one only when none is open. In the dialog, each text box enables its Change
 * button only while its text differs, ignoring case, from the value currently stored. Applying a
 * change stores the new value and then renews the session, if one was supplied.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TormeraComponents.TormeraServerAPI;
using TormeraComponents.TormeraSessions;
using TormeraComponents.DebuggingTool;
using ManagedConfig;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using ManagedInterfaces;
using static TormeraComponents.TormeraSessions.TormeraSessionBase;

namespace CytaRo.DebuggingTool
{
	public partial class DebugWindow : WPFDialog 
	{
		public DebugWindowVm Vm = DebugWindowVm.Instance;
		/// <summary>
		/// Null when the window is opened through the keyboard shortcut, because
		/// ShowDebugWindowBehavior calls ShowDebugWindow without an argument. In that case
		/// NewSession does nothing.
		/// </summary>
		TormeraSession tormeraSessionCreator;

		DebugWindow(TormeraSession tormeraSessionCreator)
		{
			InitializeComponent();
			((System.Windows.Controls.Primitives.TextBoxBase)TestServerText.TextBoxNormal).TextChanged += TestServerText_TextChanged;
			((System.Windows.Controls.Primitives.TextBoxBase)DialogStageText.TextBoxNormal).TextChanged += DialogStageText_TextChanged;
			this.tormeraSessionCreator = tormeraSessionCreator;
		}

		public static readonly DependencyProperty CanStartDebugWindowProperty =
			DependencyProperty.RegisterAttached("CanStartDebugWindow", typeof(bool), typeof(DebugWindow),
				new PropertyMetadata(false, OnCanStartDebugWindowChamged));
		public static bool GetCanStartDebugWindow(Window obj) { return (bool)obj.GetValue(CanStartDebugWindowProperty); }
		public static void SetCanStartDebugWindow(Window obj, bool value) { obj.SetValue(CanStartDebugWindowProperty, value); }

		/// <summary>
		/// Turning the property on attaches a new behavior instance. Turning it off removes the
		/// first ShowDebugWindowBehavior found in the window's behavior collection.
		/// </summary>
		static void OnCanStartDebugWindowChamged(System.Windows.DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not Window window) return;
			var behaviors = System.Windows.Interactivity.Interaction.GetBehaviors(window);
			if ((bool)e.NewValue)
				behaviors.Add(new ShowDebugWindowBehavior());
			else
				behaviors.Remove(behaviors.OfType<ShowDebugWindowBehavior>().FirstOrDefault());
		}

		class ShowDebugWindowBehavior : System.Windows.Interactivity.Behavior<Window>
		{
			protected override void OnAttached()
			{
				base.OnAttached();
				AssociatedObject.PreviewKeyUp += OnPreviewKeyUp;
			}

			protected override void OnDetaching()
			{
				AssociatedObject.PreviewKeyUp -= OnPreviewKeyUp;
				base.OnDetaching();
			}

			static void OnPreviewKeyUp(object sender, KeyEventArgs e)
			{
				// The modifiers must be exactly Control and Shift, so Ctrl+Alt+Shift+D does not
				// open the window.
				if (e.Key == Key.D && Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
				{
					DebugWindow.ShowDebugWindow();
					// Marks the key as handled so the key-up does not reach the focused control.
					e.Handled = true;
				}
			}
		}

		void WPFDialog_LeftButtonClick(object sender, System.EventArgs e)
		{
			NewSession();
		}

		void TestServerText_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			// Compares the text against the configured server. For example, typing the same name
			// in different case keeps the button disabled.
			ChangeTestVersionButton.IsEnabled = !string.Equals(CommonConfig.Instance.ViewServerInsteadOfDiscovery, TestServerText.NormalText, System.StringComparison.OrdinalIgnoreCase);
		}

		void ChangeTestVersionButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string normalText = TestServerText.NormalText;
			// The config value is written first, so the TextChanged comparison now matches and the
			// button stays off until the text is edited again.
			CommonConfig.Instance.ViewServerInsteadOfDiscovery = normalText;
			DiscoveryAPI.setTestServer(normalText);
			ChangeTestVersionButton.IsEnabled = false;
			NewSession();
		}

		void DialogStageText_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			ChangeDialogAPIStageButton.IsEnabled = !string.Equals(TormeraSessionBase.Debugging_DialogAPIStage, DialogStageText.NormalText, System.StringComparison.OrdinalIgnoreCase);
		}

		void ChangeDialogAPIStageButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			TormeraSessionBase.Debugging_DialogAPIStage = DialogStageText.NormalText;
			ChangeDialogAPIStageButton.IsEnabled = false;
			NewSession();
		}

		/// <summary>
		/// Renews with the Debugging reason so the server or stage change takes effect in a fresh
		/// session.
		/// </summary>
		void NewSession() => tormeraSessionCreator?.renewSession(NewSessionRequestReason.Debugging);

		public static void ShowDebugWindow(TormeraSession tormeraSessionCreator = null)
		{
			// Only one DebugWindow is kept. A second request reuses the open one, and any session
			// passed in that call is ignored.
			if (Application.Current.Windows.OfType<DebugWindow>().FirstOrDefault() is DebugWindow instance)
			{
				instance.Activate();
				// Setting Topmost on and then off raises the window above other windows without
				// leaving it always on top.
				instance.Topmost = true;  // important
				instance.Topmost = false; // important
				return;
			}
			new DebugWindow(tormeraSessionCreator).Show();
		}
	}
}
