/*
 * Design-time UI state that adds no data to the base state model.
 */
using MOP;

namespace CytaRo
  {
  public class DesignTimeMoUIStateViewModel : MoUIStateViewModel
  {
      public DesignTimeMoUIStateViewModel()
      {

      }
  }
  }
