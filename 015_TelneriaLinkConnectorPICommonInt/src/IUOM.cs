/*
 * Exposes an AF SDK unit of measure through Real, along with its abbreviation.
 */
using OSIsoft.AF.UnitsOfMeasure;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IUOM
    {
        UOM Real { get; }
        string Abbreviation { get; }
    }
}
