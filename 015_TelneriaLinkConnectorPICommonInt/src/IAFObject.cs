namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    /// <summary>
    /// Marker for wrapped AF objects (attributes, elements, templates) that a change lookup can return.
    /// </summary>
    public interface IAFObject
    {
    }
}
