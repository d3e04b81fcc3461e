/*
 * Abstract markup-extension base that stores one numeric operand, fixed by the constructor.
 */
using System.Windows.Markup;

namespace CytaRo.Converters
{
    public abstract class ComparisonConverter : MarkupExtension
    {
        public double Operand { get; private set; }

        protected ComparisonConverter(double operand)
        {
            Operand = operand;
        }
    }
}
