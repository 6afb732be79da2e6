/*
 * Exposes an AF SDK AFAnnotation through Real, plus a text form.
 */
using OSIsoft.AF.Data;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFAnnotation
    {
        AFAnnotation Real { get; }

        string ToString();
    }
}
