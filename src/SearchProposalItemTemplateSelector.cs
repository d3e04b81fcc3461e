/*
 * Picks the list template for a search proposal: favourite-list proposals get
 * FavlistProposalTemplate, all others get DefaultTemplate.
 */
using TormeraComponents.SearchProposal;
using BelsaTra.ArtistBrowser;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
  public class SearchProposalItemTemplateSelector : DataTemplateSelector
  {
    public DataTemplate DefaultTemplate { get; set; }
    public DataTemplate FavlistProposalTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      // Items of another type, or a null proposal, fall through to the default.
      switch ((item as SearchProposalGUIItem)?.Proposal)
      {
        case SpecialProposal_FavList searchFavList:
          return FavlistProposalTemplate;
        default:
          return DefaultTemplate;
      }
    }
  }
}
