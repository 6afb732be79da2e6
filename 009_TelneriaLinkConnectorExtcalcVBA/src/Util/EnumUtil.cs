/*
 * Parses a string into enum T ignoring case; Enum.Parse throws on null or unknown names.
 */
using System;

namespace Telneria.Link.Connector.ExtcalcVBA.Util
{
    public class EnumUtil
    {
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
