/*
 * A debug window bound to the music-universe data model. DataContext is set before
 * InitializeComponent so bindings resolve as soon as the layout is built. Each of the three debug
 * tabs then gets its matching section model: artists, tracks and stations. The log text box keeps
 * its caret and scroll position at the end whenever its text changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using TormeraComponents;
using CytaRo.MusicUniverse;
using Microsoft.Win32;
using jData;

namespace CytaRo.MusicUniverse
{
    /// <summary>
    /// Interaction logic for MusicUniverseDebugWindow.xaml
    /// </summary>
    public partial class MusicUniverseDebugWindow : Window
    {
        MusicUniverseDataModel _dataModel;
        public MusicUniverseDebugWindow(MusicUniverseDataModel dataModel)
        {
            _dataModel = dataModel;
            DataContext = dataModel;

            InitializeComponent();

            artistDebugTab.SetDataModel(dataModel.ArtistsSectionDataModel);
            trackDebugTab.SetDataModel(dataModel.TracksSectionDataModel);
            stationDebugTab.SetDataModel(dataModel.StationsSectionDataModel);
            
        }

        #region event receivers

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            
        }

        #endregion

        #region events
        private void txt_loging_TextChanged(object sender, TextChangedEventArgs e)
        {
            txt_loging.SelectionStart = txt_loging.Text.Length;
            txt_loging.ScrollToEnd();
        }
        #endregion

    }
}
