using System;
using System.Windows;
using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// The TV tab's dialog that adds a user station: a name and a stream address. The TV view keeps
    /// one in its resources, clears its data and shows it; OK hands the data to the view.
    /// </summary>
    public partial class TabTVAddCustom : Window
    {
        public event EventHandler OkPressed;

        public TabTVAddCustom()
        {
            InitializeComponent();
            DataContext = new TabTVAddCustomDataModel();
        }

        public TabTVAddCustomDataModel DataModel => DataContext as TabTVAddCustomDataModel;

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            OkPressed?.Invoke(this, EventArgs.Empty);
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

    /// <summary>The name and address of the user station being added.</summary>
    public class TabTVAddCustomDataModel : BindableObject
    {
        private string name;
        private string url;

        public string Name
        {
            get => name;
            set => SetAndNotify(ref name, value, () => Name);
        }

        public string Url
        {
            get => url;
            set => SetAndNotify(ref url, value, () => Url);
        }

        public void Clear()
        {
            Name = string.Empty;
            Url = string.Empty;
        }
    }
}
