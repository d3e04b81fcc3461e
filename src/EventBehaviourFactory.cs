using System;
using System.Windows;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// Builds attached ICommand properties that run their command when a routed event reaches the
    /// element they are set on. A SimpleCommand gets the element and the event args; any other
    /// command gets the element as its parameter.
    /// </summary>
    public static class EventBehaviourFactory
    {
        public static DependencyProperty CreateCommandExecutionEventBehaviour(RoutedEvent routedEvent, string propertyName, Type ownerType)
        {
            var behaviour = new ExecuteCommandOnRoutedEventBehaviour();
            var handler = Delegate.CreateDelegate(routedEvent.HandlerType, behaviour, nameof(ExecuteCommandOnRoutedEventBehaviour.OnEvent));

            behaviour.Property = DependencyProperty.RegisterAttached(propertyName, typeof(ICommand), ownerType,
                new PropertyMetadata(null, (d, e) =>
                {
                    if (!(d is UIElement element))
                        return;

                    // One handler per element: it is added when a command is first set and removed
                    // when the command is cleared.
                    if (e.OldValue != null)
                        element.RemoveHandler(routedEvent, handler);
                    if (e.NewValue != null)
                        element.AddHandler(routedEvent, handler);
                }));

            return behaviour.Property;
        }

        private class ExecuteCommandOnRoutedEventBehaviour
        {
            public DependencyProperty Property;

            public void OnEvent(object sender, RoutedEventArgs e)
            {
                var command = (sender as DependencyObject)?.GetValue(Property) as ICommand;

                if (command is SimpleCommand simpleCommand)
                    simpleCommand.Execute(sender, e);
                else if (command != null && command.CanExecute(sender))
                    command.Execute(sender);
            }
        }
    }
}
