/*
 * Pull connection that returns capsules for a given parameter set.
 */
using System.Collections.Generic;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Interfaces
{
    public interface IConditionPullDatasourceConnection : IPullDatasourceConnection
    {
        IEnumerable<Capsule> GetCapsules(GetCapsulesParameters parameters);
    }
}
