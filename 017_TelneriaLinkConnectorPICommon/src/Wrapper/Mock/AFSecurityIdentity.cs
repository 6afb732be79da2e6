/*
 * Settable identity record with an ID, name, description and enabled and deleted flags, with every
 * value supplied by whoever builds it.
 */
using System;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class AFSecurityIdentity : IAFSecurityIdentity
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsDeleted { get; set; }
    }
}
