/*
 * Wraps an AF SDK change record, exposing its ID and identity, and resolves the changed object
 * within a given PI system.
 */
using System;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFChangeInfo
    {
        AFChangeInfo Real { get; }

        IAFObject FindObject(IPISystem system, bool autoLoad);
        Guid ID { get; }
        AFIdentity Identity { get; }
    }
}
