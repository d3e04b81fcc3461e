using System;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// A command that acts on the element that raised it: the command parameter is handed on as
    /// the sender. It can always run.
    /// </summary>
    public abstract class SimpleCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Execute(parameter, EventArgs.Empty);
        }

        internal abstract void Execute(object sender, EventArgs e);
    }
}
