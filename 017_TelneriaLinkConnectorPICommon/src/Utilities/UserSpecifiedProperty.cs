/*
 * Pairs a Telneria property name with a PI attribute name; the constructor takes the Telneria name
 * first, then the PI attribute name.
 */
namespace Telneria.Link.Connector.PI.Common.Utilities
{
    public class UserSpecifiedProperty
    {
        public UserSpecifiedProperty(string telneriaPropertyName, string piAttributeName)
        {
            TelneriaPropertyName = telneriaPropertyName;
            PIAttributeName = piAttributeName;
        }

        public string PIAttributeName { get; set; }
        public string TelneriaPropertyName { get; set; }
    }
}
