/*
 * Holds the search results count as a string for WPF binding and raises PropertyChanged when it
 * changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;


using BelsaTra;
using BelsaTra.ArtistBrowser;
using BelsaTra.Utils;
using BelsaTra.RSControls;

using CytaRo.ArtistBrowser;
using Messenger = GalaSoft.MvvmLight.Messaging.Messenger;

namespace CytaRo
{
    public class SearchStatusData : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Starts empty rather than null, so bindings show nothing until a count is set.
        /// </summary>
        private string searchResultsCount = "";

        public SearchStatusData()
        {
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public string SearchResultsCount {
            get {
                return searchResultsCount;
            }
            set {
                // Assigning the current value again raises no notification; strings compare by
                // value here, so an equal new string counts as unchanged.
                if ((value != searchResultsCount)) {
                    searchResultsCount = value;
                    NotifyPropertyChanged("SearchResultsCount");
                }
            }
        }
    }
}
