// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils.Commands
{
    /// <summary>Keeps the executed undoable commands: Undo steps back, Redo steps forward again.</summary>
    public partial class CommandsManager
    {
        private readonly System.Collections.Generic.Stack<BelsaTra.Utils.UndoableCommandOverride> undoStack = new System.Collections.Generic.Stack<BelsaTra.Utils.UndoableCommandOverride>();
        private readonly System.Collections.Generic.Stack<BelsaTra.Utils.UndoableCommandOverride> redoStack = new System.Collections.Generic.Stack<BelsaTra.Utils.UndoableCommandOverride>();

        public CommandsManager()
        {
            UndoCommand = new UndoCommand(this);
            RedoCommand = new RedoCommand(this);
        }

        public void Redo()
        {
            if (redoStack.Count == 0)
                return;
            var command = redoStack.Pop();
            command.Redo();
            undoStack.Push(command);
        }

        public void Undo()
        {
            if (undoStack.Count == 0)
                return;
            var command = undoStack.Pop();
            command.Undo();
            redoStack.Push(command);
        }

        internal void OnExecuted(BelsaTra.Utils.UndoableCommandOverride command)
        {
            undoStack.Push(command);
            redoStack.Clear();
        }

        internal bool CanUndo => undoStack.Count > 0;

        internal bool CanRedo => redoStack.Count > 0;

        public BelsaTra.Utils.Commands.RedoCommand RedoCommand { get; set; }
        public BelsaTra.Utils.Commands.UndoCommand UndoCommand { get; set; }

        public static BelsaTra.Utils.Commands.CommandsManager Default { get; set; } = new BelsaTra.Utils.Commands.CommandsManager();

        /// <summary>Runs the action (the commands it executes are not grouped in this stand-in).</summary>
        public void WrapInOneCommand(System.Action action, object arg2 = null, object arg3 = null)
        {
            action();
        }
    }

    public partial class RedoCommand
    {
        private readonly CommandsManager manager;

        public RedoCommand(CommandsManager manager)
        {
            this.manager = manager;
        }

        public bool CanExecute()
        {
            return manager.CanRedo;
        }
    }

    public partial class UndoCommand
    {
        private readonly CommandsManager manager;

        public UndoCommand(CommandsManager manager)
        {
            this.manager = manager;
        }

        public bool CanExecute()
        {
            return manager.CanUndo;
        }
    }

}
