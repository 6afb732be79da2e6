// Stand-in for Energistics.DataAccess.EnergisticsConverter (Standards DevKit): turns WITSML XML into the data objects
// of this assembly and back, through XmlSerializer and the XML attributes on those classes.
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Energistics.DataAccess
{
    public static class EnergisticsConverter
    {
        public static T XmlToObject<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        public static string ObjectToXml(object dataObject)
        {
            var serializer = new XmlSerializer(dataObject.GetType());
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) };
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, settings))
            {
                serializer.Serialize(writer, dataObject);
            }
            return text.ToString();
        }
    }
}
