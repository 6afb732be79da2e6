/*
 * Exposes an AF SDK AFCategory through Real; it has no other members.
 */
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFCategory
    {
        AFCategory Real { get; }
    }
}
