/*
 * Minimal connector contract whose Initialize receives the V2 connector service.
 */
namespace Telneria.Link.SDK.Interfaces
{
    public interface IConnectorV2
    {
        string Name { get; }

        void Initialize(IConnectorServiceV2 connectorService);
        void Destroy();
    }
}
