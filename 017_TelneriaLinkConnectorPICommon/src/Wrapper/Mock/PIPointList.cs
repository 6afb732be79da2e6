/*
 * Test collection of points: AddRange appends a batch unless it holds a null, Real and
 * LoadAttributes always throw, and UnloadAllAttributes does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PIPointListMock = Telneria.Link.Connector.PI.Common.Wrapper.Mock.PIPointList;
using OSIsoft.AF.PI;
using Telneria.Link.Connector.PI.Common.Interfaces;
using RealWrapper = OSIsoft.AF.PI;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIPointList : IPIPointList
    {
        private readonly List<IPIPoint> ipiPoints;
        public RealWrapper.PIPointList Real { get { throw new NotImplementedException(); }}

        public PIPointList()
        {
            ipiPoints = new List<IPIPoint>();
        }

        /// <summary>
        /// The null check runs before anything is added, so a rejected batch leaves the list
        /// unchanged; a null collection argument throws from the Contains call itself.
        /// </summary>
        public void AddRange(ICollection<IPIPoint> piPoints)
        {
            // This has exposed a problem. PIPointList.AddRange calls PIPointList.Add, which fails if argument is null.
            if (piPoints.Contains(null))
            {
                throw new ArgumentNullException("PIPointList.AddRange calls PIPointList.Add, which fails if argument is null - CRAB-19726");
            }
            ipiPoints.AddRange(piPoints);
        }

        /// <summary>
        /// Any call throws a plain Exception, whatever names are given.
        /// </summary>
        public void LoadAttributes(params string[] names)
        {
            throw new Exception("I don't like what you did!");
        }

        /// <inheritdoc />
        public void UnloadAllAttributes(params string[] except)
        {
            /* Nothing to do. */
        }
    }
}
