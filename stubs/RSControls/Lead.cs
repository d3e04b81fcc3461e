// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenu : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
