/*
 * Settable mapping record that links a security identity to an account name and display name, with
 * a deleted flag and no logic.
 */
using OSIsoft.AF;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class AFSecurityMapping : IAFSecurityMapping
    {
        public IAFSecurityIdentity SecurityIdentity { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Account { get; set; }
        public string AccountDisplayName { get; set; }
        public bool IsDeleted { get; set; }
    }
}
