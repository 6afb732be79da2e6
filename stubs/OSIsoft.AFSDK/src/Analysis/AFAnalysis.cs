// Stand-in for OSIsoft.AF.Analysis of the AF SDK: analyses of an element.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OSIsoft.AF.Analysis
{
    /// <summary>Stand-in for an AF analysis: a name.</summary>
    public class AFAnalysis
    {
        public AFAnalysis(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public override string ToString() => Name;
    }

    public class AFAnalyses : IEnumerable<AFAnalysis>
    {
        internal readonly List<AFAnalysis> Items = new List<AFAnalysis>();
        public int Count => Items.Count;
        public IEnumerator<AFAnalysis> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
        public override string ToString() => string.Join(";", Items.Select(a => a.Name));
    }
}
