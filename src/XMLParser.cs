/*
 * Saves and loads Level and GameFile objects as XML with XmlSerializer, in files under
 * ./content/XML/ named by the caller with .xml appended. The paths are relative to the process's
 * working directory.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace GameplayPrototype
{
    class XMLParser
    {
        public static void SerializeToXML(Level level, String filename)
        {
            XmlSerializer ser = new XmlSerializer(typeof(Level));
            // StreamWriter creates or overwrites the file, and the XML folder must already exist.
            TextWriter writer = new StreamWriter("./content/XML/"+filename+".xml");
            ser.Serialize(writer, level);
            writer.Close();
        }
        
        public static Level DeserializeFromXML(String filename)
        {
            return OpenFromXML("./content/XML/" + filename + ".xml");
        }
        /// <summary>
        /// Unlike DeserializeFromXML, takes a complete path as given; a missing file or XML that
        /// does not fit Level makes it throw.
        /// </summary>
        public static Level OpenFromXML(String filename)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(Level));
            using (TextReader reader = new StreamReader(filename))
            {
                return (Level)deserializer.Deserialize(reader);
            }
        }
/**************game save file stuff*****************/
        public static void writeGameFile(GameFile file, String name)
        {
            XmlSerializer ser = new XmlSerializer(typeof(GameFile));
            TextWriter writer = new StreamWriter("./content/XML/" + name + ".xml");
            ser.Serialize(writer, file);
            writer.Close();
        }
        public static GameFile readGameFile(String name)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(GameFile));
            using (TextReader reader = new StreamReader("./content/XML/" + name + ".xml"))
            {
                return (GameFile)deserializer.Deserialize(reader);
            }
        }
    }
}
