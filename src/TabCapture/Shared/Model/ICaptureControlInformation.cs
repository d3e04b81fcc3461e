/*
 * Records which tab, host and results container own a capture control, with a method that compares
 * all three against given values at once.
 */
using CytaRo.TabCapture.Shared.Common;

namespace CytaRo.TabCapture.Shared.Model;

internal interface ICaptureControlInformation
{
  SearchControlTabOwner TabOwner { get; set; }
  ControlOwnerType ControlOwner { get; set; }
  SearchResultOwner ResultOwner { get; set; }

  bool ControlInformationEquals(SearchControlTabOwner tabOwner, ControlOwnerType controlOwner, SearchResultOwner resultOwner);
}
