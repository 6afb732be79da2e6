// Stand-in for the plant Data Access Service: one message formatted at a time. Mono's formatter fills its cache of
// serializers without a lock, and two first calls of an operation at once break the cache and the reply (its client
// then waits for an answer for ever); this formatter lets one call at a time read its request or write its reply.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace DasServer
{
    /// <summary>Wraps each operation's formatter; the reply is buffered, so that its body is written under the lock.</summary>
    public class SerialFormatter : IDispatchMessageFormatter, IOperationBehavior
    {
        private static readonly object one = new object();
        private IDispatchMessageFormatter formatter;

        public void DeserializeRequest(Message message, object[] parameters)
        {
            lock (one)
                formatter.DeserializeRequest(message, parameters);
        }

        public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
        {
            lock (one)
                return formatter.SerializeReply(messageVersion, parameters, result).CreateBufferedCopy(int.MaxValue).CreateMessage();
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            dispatchOperation.Formatter = new SerialFormatter { formatter = dispatchOperation.Formatter };
        }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        public void Validate(OperationDescription operationDescription)
        {
        }
    }
}
