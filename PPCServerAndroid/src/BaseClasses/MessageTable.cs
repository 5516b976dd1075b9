/*
 * Data contract pairing a table id with a message text for serialization.
 */
using System.Runtime.Serialization;

namespace PPCServerAndroid.BaseClasses
{
    [DataContract]
    public class MessageTable
    {
        [DataMember]
        public int TableId { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
