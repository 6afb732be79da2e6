/*
 * Wraps an AF SDK PIPointList. It adds wrapped points and loads or unloads point attributes in
 * bulk, and UnloadAllAttributes keeps the names passed in except.
 */
using System.Collections.Generic;
using OSIsoft.AF.PI;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIPointList
    {
        PIPointList Real { get; }

        void AddRange(ICollection<IPIPoint> ipiPoints);

        void LoadAttributes(params string[] names);

        void UnloadAllAttributes(params string[] except);
    }
}
