/*
 * A value that reports and restores its default or initial state.
 */
namespace CytaRo.Options;

public interface IResettableValue
{
  bool IsDefaultValue { get; }
  bool IsInitialValue { get; }
  void ResetToDefault();
  void ResetToInitial();
}
