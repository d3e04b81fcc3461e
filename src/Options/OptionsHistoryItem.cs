/*
 * Records a visit to one options page in the options tab's view history. Two items count as the
 * same entry when their page types match; the title plays no part in that. Each item reports its
 * visit as a Swtch activity in the options region, with the page type converted to a string as the
 * subregion.
 */
using ActivityFlow.Constants;
using ActivityFlow.Models;
using ManagedInterfaces;
using TormeraComponents;
using TormeraComponents.Utils;
using TormeraComponents.ViewHistory;

namespace CytaRo.Options
{
    public class OptionsHistoryItem : HistoryItem
    {
        public OptionsHistoryItem(OptionsPageTypes pageType, string pageTitle)
            : base(TormeraTabViews.OptionsTab)
        {
            PageType = pageType;
            PageTitle = pageTitle;
        }

        public OptionsPageTypes PageType { get; }

        public string PageTitle { get; }

        public override ActivityModel GetActivityModel()
        {
            return new ActivityModel
            {
                ActionType = ActionTypes.Swtch,
                Region = Regions.OptionsTab,
                Subregion = ActivityFlowHelpers.ToManagedString(PageType)
            };
        }

        protected override TormeraComponents.ViewHistory.DTO.HistoryItemDto ToDto()
        {
            return null;
        }

        /// <summary>
        /// Items with different titles but the same page type are treated as equal here, and any
        /// other HistoryItem subclass never matches.
        /// </summary>
        public override bool IsSameHistoryItem(HistoryItem other)
        {
            return other is OptionsHistoryItem pageHistoryItem && pageHistoryItem.PageType == PageType;
        }
    }
}
