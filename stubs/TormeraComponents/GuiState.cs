// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace BelsaTra.Utils
{
    public enum EGuiState
    {
        normalView,
        miniPlayer,
        itemDisplayOnly,
    }
}

namespace TormeraComponents
{
    public partial class MainWndStatus
    {
        public BelsaTra.Utils.EGuiState CurrentGuiState { get; set; }
    }
}

namespace SolneTor
{
    public partial class ToggleVideoModeCommand : System.Windows.Input.ICommand
    {
        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
