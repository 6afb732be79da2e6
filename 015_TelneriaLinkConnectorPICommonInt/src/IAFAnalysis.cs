/*
 * Exposes an AF SDK AFAnalysis through Real, plus a text form.
 */
using OSIsoft.AF.Analysis;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFAnalysis
    {
        AFAnalysis Real { get; }

        string ToString();
    }
}
