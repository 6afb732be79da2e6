/*
 * Pairs an untyped raw value with the wrapped attribute it belongs to.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFValue
    {
        IAFAttribute Attribute { get; }

        object Value { get; }
    }
}
