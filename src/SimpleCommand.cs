using System;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// A command that is always executable. The command parameter is handed on as the sender: it is
    /// the element that raised the command.
    /// </summary>
    public abstract class SimpleCommand : ICommand
    {
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => Execute(parameter, EventArgs.Empty);

        internal abstract void Execute(object sender, EventArgs e);
    }
}
