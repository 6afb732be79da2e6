/*
 * Fixed identity mapping record linking a named identity to a principal; every value comes from
 * the constructor and cannot change afterwards.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIIdentityMapping : IPIIdentityMapping
{
        /// <summary>
        /// IsEnabled defaults to true when omitted; Description has no parameter, so it always
        /// reads null.
        /// </summary>
        public PIIdentityMapping(string Name, string Identity, string IdentityMappingType, string Principal, string PrincipalName, bool IsEnabled = true)
        {
            this.Identity = Identity;
            this.IdentityMappingType = IdentityMappingType;
            this.Name = Name;
            this.Principal = Principal;
            this.PrincipalName = PrincipalName;
            this.IsEnabled = IsEnabled;
        }

        public string Description { get; }
        public string Identity { get; }
        public string IdentityMappingType { get; }
        public bool IsEnabled { get; }
        public string Name { get; }
        public string Principal { get; }
        public string PrincipalName { get; }
    }
}
