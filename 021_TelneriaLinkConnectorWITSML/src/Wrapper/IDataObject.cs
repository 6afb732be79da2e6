/*
 * Read-only name and uid shared by well, wellbore and log wrappers.
 */
namespace Telneria.Link.Connector.WITSML.Wrapper
{

    public interface IDataObject
    {
        string Name { get; }
        string Uid { get; }
    }

}
