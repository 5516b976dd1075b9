using System;
using System.Runtime.Serialization;

namespace PPCServerAndroid.BaseClasses
{
    /// <summary>
    /// A ware or category image as GetWareImageById returns it to handhelds.
    /// </summary>
    [DataContract]
    public class Image
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public DateTime Modified { get; set; }

        [DataMember]
        public byte[] Content { get; set; }
    }
}
