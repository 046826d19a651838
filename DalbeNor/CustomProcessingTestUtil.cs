/*
 * Loads a CustomDocument, whose data contract holds raw bytes and an array of per-page byte
 * arrays, from an XML file. GetDocument passes the path and type to ReadDataContractFromFile and
 * casts the result back.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace DalbeNor
{
    [DataContract]
    public class CustomDocument
    {
        [DataMember]
        public virtual byte[] Data { get; set; }
        [DataMember]
        public virtual byte[][] Pages { get; set; }
    }


    public class CustomProcessingTestUtil
    {
        public static CustomDocument GetDocument(string path)
        {
            return (CustomDocument)ReadDataContractFromFile(path, typeof(CustomDocument));
        }
        
        internal static Object ReadDataContractFromFile(String filename, Type type)
        {
            using (var stream = File.OpenRead(filename))
            {
                // Fragment conformance lets the reader accept content that is not a complete XML
                // document.
                var settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment };
                var reader = XmlReader.Create(stream, settings);
                return new DataContractSerializer(type).ReadObject(reader);
            }
        }
    }
}
