/*
 * Selects whether a groups collection model holds audio or video groups.
 */
namespace CytaRo.TabCapture.Shared.Common;

public enum GroupsCollectionModelType
{
  AUDIO, 
  VIDEO
}
