namespace Zennenex.POS.Model.Members.DTO
{
    /// <summary>
    /// Id and display name pair for a lookup list.
    /// </summary>
    public class MemberIntroductionMethodDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
