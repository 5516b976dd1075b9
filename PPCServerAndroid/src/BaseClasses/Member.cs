using System.Runtime.Serialization;

namespace PPCServerAndroid.BaseClasses
{
    /// <summary>
    /// A member as SearchMembersWithPaging returns it to handhelds.
    /// </summary>
    [DataContract]
    public class Member
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Mobile { get; set; }
    }
}
