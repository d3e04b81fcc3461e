/*
 * Declares three attached command properties, each built by EventBehaviourFactory from one routed
 * event: button click, element loaded, or context menu opening. XAML uses them to attach an
 * ICommand to that event on any element. Each property comes with the static Set/Get pair that WPF
 * needs for attached-property syntax.
 */
using System.Windows;
using System.Windows.Input;

namespace CytaRo
{
	public static class Behaviours
	{
		/// <summary>
		/// The registered name matches the Get/Set accessor suffix, as the WPF attached-property
		/// convention expects.
		/// </summary>
		public static readonly DependencyProperty ClickCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, "ClickCommand", typeof(Behaviours));
		public static void SetClickCommand(DependencyObject o, ICommand value)
		{
			o.SetValue(ClickCommand, value);
		}
		public static ICommand GetClickCommand(DependencyObject o)
		{
			// The as-cast yields null, not an exception, when the stored value is not an ICommand.
			return o.GetValue(ClickCommand) as System.Windows.Input.ICommand;
		}

		public static readonly DependencyProperty LoadedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(FrameworkElement.LoadedEvent, "LoadedCommand", typeof(Behaviours));
		public static void SetLoadedCommand(DependencyObject o, ICommand value)
		{
			o.SetValue(LoadedCommand, value);
		}
		public static ICommand GetLoadedCommand(DependencyObject o)
		{
			return o.GetValue(LoadedCommand) as System.Windows.Input.ICommand;
		}

		public static readonly DependencyProperty ContextMenuOpeningCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(FrameworkElement.ContextMenuOpeningEvent, "ContextMenuOpeningCommand", typeof(Behaviours));
		public static void SetContextMenuOpeningCommand(DependencyObject o, ICommand value)
		{
			o.SetValue(ContextMenuOpeningCommand, value);
		}
		public static ICommand GetContextMenuOpeningCommand(DependencyObject o)
		{
			return o.GetValue(ContextMenuOpeningCommand) as ICommand;
		}
	}
}
