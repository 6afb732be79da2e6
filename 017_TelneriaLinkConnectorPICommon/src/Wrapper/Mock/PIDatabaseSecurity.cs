/*
 * Fixed database security record: the constructor sets name, description and security string once,
 * and the get-only properties cannot change afterwards.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIDatabaseSecurity : IPIDatabaseSecurity
    {
        public PIDatabaseSecurity(string Name, string Description, string SecurityString)
        {
            this.Name = Name;
            this.Description = Description;
            this.SecurityString = SecurityString;
        }

        public string Name { get; }
        public string Description { get; }
        public string SecurityString { get; }
    }
}
