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

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenuItem
    {
        /// <summary>Raised by an item's help button; the main window's style handles it for every item.</summary>
        public static readonly System.Windows.RoutedEvent HelpButtonClickEvent = System.Windows.EventManager.RegisterRoutedEvent(
            "HelpButtonClick", System.Windows.RoutingStrategy.Bubble, typeof(System.Windows.RoutedEventHandler), typeof(CommandMenuItem));

        public event System.Windows.RoutedEventHandler HelpButtonClick
        {
            add { AddHandler(HelpButtonClickEvent, value); }
            remove { RemoveHandler(HelpButtonClickEvent, value); }
        }
    }
}
