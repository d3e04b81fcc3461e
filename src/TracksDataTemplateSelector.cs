/*
 * Picks a DataTemplate for each item in a search list by testing the item's type in a fixed order,
 * using templates supplied through the public properties. Tracks and search results get their
 * two-line variants only when the global cover-picture setting is on and the item reports that it
 * can show on two lines. Album items choose the image or header template from isImageItem,
 * UIElements defer to the base class, and any other type throws ArgumentException.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using SearchMusic;
using TormeraComponents;

namespace CytaRo
{
  //---------------------------------------------------------------------
  internal class TracksDataTemplateSelector : DataTemplateSelector
  {
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      if(item is SearchTrackData) {
        SearchTrackData track = item as SearchTrackData;
        if( TormeraComponents.GlobalInformation.Instance.IsShowCoverPicture &&
            track.CanBeDisplayedOnTwoLines) {
          return TrackDataForTopHitsTemplate;
        }

        return TrackDataTemplate;
      }

      if(item is SearchResultData) {
        SearchResultData result = item as SearchResultData;
        if( TormeraComponents.GlobalInformation.Instance.IsShowCoverPicture &&
            result.CanBeDisplayedOnTwoLines) {
          // A result whose group has not yet been expanded gets the extended top-hits template.
          // Once the group is expanded, it gets the plain one.
          if(!result.ParentGroup.WasExpanded) {
            return SearchResultTopHitsExtendedDataTemplate;
          }
          else {
            return SearchResultTopHitsDataTemplate;
          }
        }

        return SearchResultDataTemplate;
      }

      if (item is ShowAllResultsOfGroupItem) {
        return ShowAllResultsOfTrackDataTemplate;
      }

      if (item is ArtistDataForTrackSearch) {
        return ArtistDataTemplate;
      }

      if (item is ListView_AlbumBase) {
        return (item as ListView_AlbumBase).isImageItem() ? 
          ListViewAlbumImageDataTemplate: 
          ListViewAlbumHeaderDataTemplate;
      }

      // Only UIElements fall back to the base selector. Every other type reaching this point is
      // rejected.
      if(item is UIElement) return base.SelectTemplate(item, container);

      throw new ArgumentException("unexpected type in TracksDataTemplateSelector.SelectTemplate: " + item.ToString());
    }

    public DataTemplate TrackDataTemplate {get; set;}
    public DataTemplate TrackDataForTopHitsTemplate {get; set;}
    
    public DataTemplate SearchResultDataTemplate {get; set;}

    public DataTemplate SearchResultTopHitsExtendedDataTemplate {get; set;}
    public DataTemplate SearchResultTopHitsDataTemplate {get; set;}

    public DataTemplate ShowAllResultsOfTrackDataTemplate {get; set;}
    public DataTemplate ArtistDataTemplate {get; set;}
    public DataTemplate ListViewAlbumHeaderDataTemplate { get; set; }
    public DataTemplate ListViewAlbumImageDataTemplate { get; set; }
  }
}
