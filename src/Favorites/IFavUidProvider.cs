namespace CytaRo.Favorites;

/// <summary>
/// Provides a way to query media lib object or other object for its FavUid
/// without getting a specialized dependency and upgrading existing libraries
/// </summary>
public interface IFavUidProvider
{
  /// <summary>
  /// The result is nullable, so callers must handle items without a FavUid.
  /// </summary>
  string? GetFavUid(object item);
}
