/*
 * Finds the folder of this assembly and writes or reads one object of any type as XML through
 * XmlSerializer.
 */
#region Using Statements
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
#endregion

namespace ParadigmCommon
{
    public static class FileHelper
    {
        /// <summary>
        /// The folder the program runs from, without a trailing slash.
        /// </summary>
        public static string GetAssemblyDirectory()
        {
            // Location is the file of the assembly holding this code, so this is that file's
            // folder.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static void SerializeXMLObject<T>(T obj, string file)
        {
            // XmlSerializer covers T's public fields and properties and needs T to have a public
            // parameterless constructor.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The StreamWriter replaces an existing file, and the using block closes it even when
            // Serialize throws.
            using (StreamWriter writer = new StreamWriter(file))
            {
                serializer.Serialize(writer, obj);
            }
        }

        public static T DeserializeXMLObject<T>(string file, T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamReader reader = new StreamReader(file))
            {
                // Throws when the file is missing or its XML does not match T.
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
