namespace Zennenex.POS.Model.Members.DTO
{
    /// <summary>
    /// Id and display name pair for a lookup list.
    /// </summary>
    public class MemberKindDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
