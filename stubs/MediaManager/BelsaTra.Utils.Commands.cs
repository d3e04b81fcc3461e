// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils.Commands
{
    public partial class CommandsManager
    {

        public void Redo()
        {
        }

        public void Undo()
        {
        }

        public BelsaTra.Utils.Commands.RedoCommand RedoCommand { get; set; }
        public BelsaTra.Utils.Commands.UndoCommand UndoCommand { get; set; }

        public static BelsaTra.Utils.Commands.CommandsManager Default { get; set; }

        public void WrapInOneCommand(System.Action arg1)
        {
        }

        /// <summary>Runs the action as one undoable command (the stand-in keeps no undo history).</summary>
        public void WrapInOneCommand(System.Action action, object undoInfo, object redoInfo)
        {
            action?.Invoke();
        }
    }

    public partial class RedoCommand
    {
        public bool CanExecute()
        {
            return default;
        }
    }

    public partial class UndoCommand
    {
        public bool CanExecute()
        {
            return default;
        }
    }

}
