/*
 * Builds an IPPQItem from new item data of SourceType.Unknown and the given item, setting only
 * DescriptionInPPQ.
 */
namespace CytaRo
{
    using System;
    using PostProcessing;
    using SolneTor;

    public class DummyPPQItem : IPPQItem
    {
        public DummyPPQItem(String description, ManagedSolneTortate tormeraItem) : base(new TormeraItemData(SourceType.Unknown), tormeraItem)
        {
            this.ItemData.DescriptionInPPQ = description;
        }
    }
}
