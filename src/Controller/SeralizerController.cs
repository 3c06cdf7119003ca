using NorbeTo.Model;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace NorbeTo.Controller
{
    static class SeralizerController
    {
        public static void SerializeToXML(Plugin plugin, string path)
        {
            var serializer = new XmlSerializer(typeof(Plugin));

            // Overwrites any existing file at the path. If serialization throws, the writer is not
            // closed.
            TextWriter textWriter = new StreamWriter(path);
            serializer.Serialize(textWriter, plugin);
            textWriter.Close();
        }

        public static Plugin DeserializeFromXML(string path)
        {
            var serializer = new XmlSerializer(typeof(Plugin));
            TextReader textReader = new StreamReader(path);
            // DTDs are rejected and no external resolver is used, so loading a settings file
            // cannot fetch external entities. CloseInput closes the file even when loading throws.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, CloseInput = true };
            Plugin plugin;
            using (var xmlReader = XmlReader.Create(textReader, settings))
            {
                plugin = (Plugin) serializer.Deserialize(xmlReader);
            }
            textReader.Close();
            return plugin;
        }
    }
}
