namespace Telneria.Link.Connector.PI.Common.Utilities
{
    /// <summary>
    /// Documents each version of the Asset SDK that this connector support.
    /// </summary>
    public enum AFSDKVersion
    {
        /// <summary>
        /// Values rise with release order, so new versions go in sequence; inserting renumbers
        /// later ones.
        /// </summary>
        V_2_4_0,
        V_2_5_0,
        V_2_6_0,
        V_2_7_0,
        V_2_7_5,
        V_2_8_0,
        V_2_8_5,
        V_2_9_0,
        V_2_9_5,
        V_2_10_0,
        V_2_10_5
    }
}
