// Stand-in for Opc.Convert of the OPC .NET API: value conversions between OPC values and .NET types.
using System;
using System.Globalization;
using System.Xml;

namespace Opc
{
    public static class Convert
    {
        /// <summary>
        /// Converts a value to the type: an enum from its number or name, a bool also from numeric text, anything else
        /// through System.Convert.
        /// </summary>
        public static object ChangeType(object source, Type type)
        {
            if (source == null || type == null || type.IsInstanceOfType(source))
                return source;

            if (type.IsEnum)
            {
                if (source is string text)
                    return Enum.Parse(type, text.Trim(), true);
                return Enum.ToObject(type, System.Convert.ChangeType(source, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
            }

            if (type == typeof(bool) && source is string boolText)
            {
                if (long.TryParse(boolText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                    return number != 0;
                return bool.Parse(boolText.Trim());
            }

            return System.Convert.ChangeType(source, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Text for a value: "" for null, the name of a qualified name, dates in ISO form.</summary>
        public static string ToString(object source)
        {
            switch (source)
            {
                case null:
                    return "";
                case XmlQualifiedName name:
                    return name.Name;
                case DateTime time:
                    return time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case Type t:
                    return t.FullName;
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return source.ToString();
            }
        }
    }
}
