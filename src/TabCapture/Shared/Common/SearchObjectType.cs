/*
 * Whether a search object is a single item or a group.
 */
namespace CytaRo.TabCapture.Shared.Common;

public enum SearchObjectType
{
  Single,

  Group
}
