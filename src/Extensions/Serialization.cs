/*
 * Round-trips objects through XML text with XmlSerializer: one method writes an instance into a
 * string, and the generic method casts the result of the Type-based reader.
 */
using System.IO;
using System.Xml.Serialization;

namespace Utility.Extensions
{
    public static class Serialization
    {
        /// <summary>
        /// Serializes an object.
        /// </summary>
        public static string XmlSerializeToString(this object objectInstance)
        {

            // Uses the runtime type, so a derived instance serializes as itself. A null instance
            // throws here.
            XmlSerializer serializer = new XmlSerializer(objectInstance.GetType());

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // StringWriter reports UTF-16, so the XML declaration in the returned string names
            // utf-16.
            using (TextWriter writer = new StringWriter(sb))
            {
                serializer.Serialize(writer, objectInstance);
            }

            return sb.ToString();

        }

        public static T XmlDeserializeFromString<T>(this string objectData)
        {
            // A root element that does not match T makes Deserialize throw
            // InvalidOperationException.
            return (T)XmlDeserializeFromString(objectData, typeof(T));
        }
        public static object XmlDeserializeFromString(this string objectData, System.Type type)
        {

            XmlSerializer serializer = new XmlSerializer(type);

            object result;

            using (TextReader reader = new StringReader(objectData))
            {
                result = serializer.Deserialize(reader);
            }

            return result;

        }
    }
}
