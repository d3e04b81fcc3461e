/*
 * Builds a MetaWeb item with the given id passed to the base constructor and the given description
 * assigned afterwards.
 */
using log4net;

namespace CytaRo
{
    class MetaWebItemInfo_Design : MetaWeb.MetaWebItemInfo
    {
        public MetaWebItemInfo_Design(int id, string description)
            : base(id)
        {
            Description = description;
        }
    }
}
