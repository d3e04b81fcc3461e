/*
 * Names the four arithmetic operations a converter can apply.
 */
namespace CytaRo.Converters;

public enum MathOperation
{
  add,
  substract,
  multiply,
  divide
}
