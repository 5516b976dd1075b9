namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// A user group given to a branch (Id is the USER_GROUP id).
    /// </summary>
    public class BranchUserGroup
    {
        public int Id { get; set; }
    }
}
