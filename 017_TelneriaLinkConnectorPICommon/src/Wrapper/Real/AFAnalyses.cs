/*
 * Wraps an OSIsoft AFAnalyses collection behind IAFAnalyses. The raw collection is exposed only
 * through the explicit interface property Real, and the analyses can be copied into a list of
 * wrappers. The static wrap turns null into null instead of building an empty wrapper.
 */
using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF;
using OSIsoft.AF.Analysis;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFAnalyses : IAFAnalyses
    {
        readonly OSIsoft.AF.Analysis.AFAnalyses real;

        OSIsoft.AF.Analysis.AFAnalyses IAFAnalyses.Real => real;


        public AFAnalyses( OSIsoft.AF.Analysis.AFAnalyses _real )
        {
            this.real = _real;

        } // constructor


        public static AFAnalyses wrap( OSIsoft.AF.Analysis.AFAnalyses _real )
        {
            return _real == null
                       ? null
                       : new AFAnalyses( _real );

        } // static wrap


        /// <summary>
        /// This is an explicit interface member, so it is reached only through an IAFAnalyses
        /// reference. Calling ToString on the class type gives object's default instead.
        /// </summary>
        string IAFAnalyses.ToString()
        {
            return this.real.ToString();

        } // method ToString



        /// <summary>
        /// Walks the enumerator and wraps each analysis, so an empty collection gives an empty
        /// list, and every call builds new wrappers.
        /// </summary>
        public List<IAFAnalysis> ToList()
        {
            IEnumerator<OSIsoft.AF.Analysis.AFAnalysis>  enumerator= this.real.GetEnumerator();
            List<IAFAnalysis>               list = new List<IAFAnalysis>();

            while ( enumerator.MoveNext() )
                list.Add( (IAFAnalysis)AFAnalysis.wrap(enumerator.Current) );

            return list;

        } // method ToList
    } // class AFAnalyses
} // wrapper namespace
