/*
 * Exposes an AF SDK AFEventFrames collection through Real; it has no other members.
 */
using OSIsoft.AF.EventFrame;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFEventFrames
    {
        AFEventFrames Real { get; }
    }
}
