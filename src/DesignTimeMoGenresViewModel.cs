/*
 * Design-time list view model filled with Genres sample data through the base constructor.
 */
namespace CytaRo
  {
  using MOP;

  public class DesignTimeMoGenresViewModel : DesignTimeMoListViewModel
    {
      public DesignTimeMoGenresViewModel() : base(MoView.Genres)
      {
      }
    }
  }
