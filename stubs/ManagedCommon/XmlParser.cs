// Stand-in for QuickBooks' ManagedCommon library: reads an object from its XML text.
using System.IO;
using System.Xml.Serialization;

namespace ManagedCommon.Utils
{
    public static class XmlParser
    {
        /// <summary>
        /// Deserializes the XML text into a T.
        /// </summary>
        public static T GetXmlDeserializedObject<T>(string xmlText)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xmlText))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
