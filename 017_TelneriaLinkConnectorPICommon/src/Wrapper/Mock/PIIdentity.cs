/*
 * Fixed identity record built from name, type, delete flag and enabled flag, the last defaulting
 * to true when omitted.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIIdentity : IPIIdentity
    {
        public PIIdentity(string Name, string IdentityType, bool CanDelete, bool IsEnabled = true)
        {
            this.Name = Name;
            this.IdentityType = IdentityType;
            this.CanDelete = CanDelete;
            this.IsEnabled = IsEnabled;
        }

        /// <summary>
        /// No constructor argument sets this flag, the next two or Description, so they read false,
        /// false, false and null.
        /// </summary>
        public bool AllowExplicitLogin { get; }
        public bool AllowMappings { get; }
        public bool AllowTrusts { get; }
        public bool CanDelete { get; }
        public string Description { get; }
        public string IdentityType { get; }
        public bool IsEnabled { get; }
        public string Name { get; }
    }
}
