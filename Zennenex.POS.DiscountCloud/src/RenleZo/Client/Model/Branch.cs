using System;

namespace RenleZo.Client.Model
{
    /// <summary>
    /// A branch of the discount cloud, as GetBranchByGuid reads it.
    /// </summary>
    public class Branch
    {
        public long Id { get; set; }
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
    }
}
