/*
 * Converts objects to and from XML byte arrays with XmlSerializer. Bytes from Serialize<T> can be
 * turned back into an object by calling Deserialize<T> with the same type T.
 */
namespace CamShow.Helper
{
    using System.Linq;
    using System.IO;
    using System.Xml.Serialization;
    using System.Xml;

    public class SerializableUtils
    {
        public static byte[] Serialize<T>(T model) where T : class
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                xs.Serialize(stream, model);

                return stream.ToArray();
            }
        }

        public static T Deserialize<T>(byte[] data) where T : class
        {
            // The XmlReader ignores DTDs and has no XmlResolver, so DTD declarations and external
            // references in the bytes are not fetched or processed.
            using (MemoryStream stream = new MemoryStream(data))
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                object o = xs.Deserialize(reader);

                // The "as" cast returns null instead of throwing when the deserialized object is
                // not a T.
                return (o as T);
            }
        }
    }
}
