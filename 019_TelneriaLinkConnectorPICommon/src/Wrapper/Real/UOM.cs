/*
 * Wraps an AF SDK unit of measure behind IUOM; a null unit still gets a wrapper, and its
 * Abbreviation is then null.
 */
using OSIsoft.AF.UnitsOfMeasure;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class UOM : IUOM
    {
        public UOM(OSIsoft.AF.UnitsOfMeasure.UOM real)
        {
            Real = real;
        }

        public OSIsoft.AF.UnitsOfMeasure.UOM Real { get; }

        public string Abbreviation => Real?.Abbreviation;
    }
}
