/*
 * Supplies fixed sample content for the single-station view. A history-item subclass holds an
 * artist, a title and a random length. The data model's constructor fills in the main station's
 * fields, both tab lists and three history entries. Its four tab-selected properties always read
 * true and ignore writes.
 */
using System;
using System.Collections.ObjectModel;

using SolneTor;
using TormeraComponents.AutoRipContext;

namespace CytaRo
{
  class PlayedHistoryItemDummyData : RTHistoryItem
  {
    public PlayedHistoryItemDummyData(string art, string tlt, ProcessingStateType stateType)
    {
      this.Artist = art;
      this.Title = tlt;
      // Random.Next(300) returns a whole number from 0 to 299, so each sample track gets a length
      // under five minutes that can differ between instances and runs.
      this.Length = TimeSpan.FromSeconds(new Random().Next(300));
    }
  }

  class RTSingleStationDummyData : SingleStationDataModel
  {
    public RTSingleStationDummyData()
      : base(null)
    {
      this.MainStation.Name = "SWR 3";
      this.MainStation.StreamItem.Country = "de";
      this.MainStation.StreamItem.PerfectCut = true;
      this.MainStation.IsDownloading = false;
      this.MainStation.StreamItem.IsFavorite = true;
      this.MainStation.StreamItem.CutQuality = 100;
      this.MainStation.StreamItem.Bitrate = 128;
      this.MainStation.StreamItem.WebSite = "Station website";

      this.MainStation.ArtistName = "Artist name";
      this.MainStation.TitleName = "Track title";
      this.MainStation.ServerStatus = AutoRip.eServerStatus.Ready;
      this.MainStation.IsListening = true;

      this.ShowsTabList = new RTStationsListBoxDummyData();
      this.SuggestionsTabList = new RTStationsListBoxDummyData();

      this.PlaylistsHistoryList = new ObservableCollection<object>();
      this.PlaylistsHistoryList.Add(new PlayedHistoryItemDummyData("U2", "The One", ProcessingStateType.End));
      this.PlaylistsHistoryList.Add(new PlayedHistoryItemDummyData("R.E.M", "Losing My Religion", ProcessingStateType.Warning));
      this.PlaylistsHistoryList.Add(new PlayedHistoryItemDummyData("Metallica", "Enter sandman", ProcessingStateType.Inactive));
    }

    /// <summary>
    /// Every tab reports itself as selected and setters discard their value, so no binding can
    /// switch a tab off in this sample model.
    /// </summary>
    public override bool IsShowsTabSelected { get { return true; } set {} }
    public override bool IsPlaylistsTabSelected { get { return true; } set { } }
    public override bool IsSuggestionsTabSelected { get { return true; } set { } }
    public override bool IsNewsTabSelected { get { return true; } set { } }
  }
}
