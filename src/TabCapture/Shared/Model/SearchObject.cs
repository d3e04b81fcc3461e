/*
 * Describes one search: the query, its target and object type, and the tab, control and result
 * owners. A display placeholder is derived from these values once, at construction, and cannot
 * change afterwards.
 */
using CytaRo.TabCapture.Shared.Common;

namespace CytaRo.TabCapture.Shared.Model
{
    public class SearchObject
    {
        // context over search gone be performed
        public string SerachQuery { get; private set; } = string.Empty;
        /// <summary>
        /// This value is derived and never set from outside. A Single search shows its query, so
        /// query "cat" gives "cat"; any other object type shows "&lt;group search&gt;".
        /// </summary>
        public string Placeholder { get; private set; } = string.Empty;
        public SearchTargetType SearchTargetType { get; private set; }
        public SearchObjectType SearchObjectType { get; private set; }
        public SearchControlTabOwner TabOwner { get; private set; }
        public ControlOwnerType ControlOwner { get; private set; }
        public SearchResultOwner ResultOwner { get; private set; }


        /// <summary>
        /// Every enum property keeps its default value here, so the placeholder depends on whether
        /// that default is Single (a text search).
        /// </summary>
        public SearchObject() 
        {
            SetPlaceholder();
        }

        /// <summary>
        /// Every property is assigned before SetPlaceholder runs, because the placeholder reads
        /// SearchObjectType and SerachQuery; calling it first would use their defaults.
        /// </summary>
        public SearchObject(SearchTargetType searchTargetType, SearchObjectType searchObjectType, SearchControlTabOwner tabOwner, ControlOwnerType controlOwner, SearchResultOwner resultOwner, string serachQuery)
        {
            this.SearchTargetType = searchTargetType;
            this.SearchObjectType = searchObjectType;
            this.TabOwner = tabOwner;
            this.ControlOwner = controlOwner;
            this.ResultOwner = resultOwner;
            this.SerachQuery = serachQuery;
            SetPlaceholder();
        }

        /// <summary>
        /// With every setter private, this method is the only place Placeholder changes.
        /// </summary>
        private void SetPlaceholder()
        {
            Placeholder = (SearchObjectType == SearchObjectType.Single ? SerachQuery : "<group search>");
        }
    }
}
