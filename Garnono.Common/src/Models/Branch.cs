/*
 * Branch record carrying the Config that holds its own setting values.
 */
namespace Garnono.Common.Models
{
    public class Branch : EntityBase 
    {
        public Config BranchSettings;
    }
}
