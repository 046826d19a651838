/*
 * Holds a document's identifier and three timestamps for data-contract and binary serialization;
 * only the creation time is filled in when the object is built.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace QuataVel.src
{
    [DataContract]
    [Serializable]
    public class DocumentPerformance
    {
        [DataMember]
        public string guid { get; set; }
        [DataMember]
        public DateTime CreationTime { get; set; }
        [DataMember]
        public DateTime GenerationStartTime { get; set; }
        [DataMember]
        public DateTime CompletionTime { get; set; }
        public DocumentPerformance(string guid)
        {
            this.guid = guid;
            // DateTime.Now records local time, so the other timestamps should use local time too.
            CreationTime = DateTime.Now;
        }
    }
}
