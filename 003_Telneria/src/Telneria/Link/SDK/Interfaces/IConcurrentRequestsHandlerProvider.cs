/*
 * Gives access to an IConcurrentRequestsHandler instance.
 */
namespace Telneria.Link.SDK.Interfaces
{
    public interface IConcurrentRequestsHandlerProvider
    {
        IConcurrentRequestsHandler GetConcurrentRequestsHandler();
    }
}
