/*
 * Wraps an AF SDK analyses collection, exposing the SDK object through Real and a list of wrapped
 * analyses.
 */
using OSIsoft.AF.Analysis;
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFAnalyses
    {
        AFAnalyses Real { get; }

        string ToString();

        List<IAFAnalysis> ToList();
    }
}
