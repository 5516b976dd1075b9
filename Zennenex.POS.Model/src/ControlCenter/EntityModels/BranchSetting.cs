using System;
using System.Runtime.Serialization;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// The head office's settings for one branch, as the branch receives them.
    /// </summary>
    [DataContract]
    public class BranchSetting
    {
        /// <summary>
        /// Only members marked DataMember are serialized. A new property without the attribute is
        /// dropped by the DataContract serializer.
        /// </summary>
        [DataMember]
        public bool IsMenuDefinedOnServer { get; set; }
        [DataMember]
        public bool IsInventoryControlledAtServer { get; set; }
        [DataMember]
        public bool IsInventoryDefinedOnServer { get; set; }
        [DataMember]
        public bool IsRegionsDefinedOnServer { get; set; }
        [DataMember]
        public bool IsMemberKindsDefinedOnServer { get; set; }
        [DataMember]
        public bool IsMemberIntroductionMethodsDefinedOnServer { get; set; }
        [DataMember]
        public bool IsUserGroupsDefinedOnServer { get; set; }
        [DataMember]
        public bool IsItemRequestEnable { get; set; }
        [DataMember]
        public bool IsPurchaseFacturesMustBeAcceptedByServer { get; set; }
        [DataMember]
        public bool IsAutomaticReceiveDataEnable { get; set; }
        /// <summary>
        /// May be null even when automatic receiving is enabled, because nothing here ties the two.
        /// </summary>
        [DataMember]
        public DateTime? AutomaticReceiveDataTime { get; set; }
        [DataMember]
        public ItemUnitType ItemRequestContainerUnitType { get; set; }
        /// <summary>
        /// These two are nullable, so a branch may receive them unset and must choose its own
        /// default.
        /// </summary>
        [DataMember]
        public bool? IsUsersDefinedOnServer { get; set; }
        [DataMember]
        public bool? CanBranchCreateUsers { get; set; }
    }
}
