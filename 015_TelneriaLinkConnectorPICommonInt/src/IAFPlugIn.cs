/*
 * Exposes an AF SDK AFPlugIn through Real, plus a text form.
 */
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFPlugIn
    {
        AFPlugIn Real { get; }

        string ToString();
    }
}
