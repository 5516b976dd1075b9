/*
 * Names a user job and keeps a set of USERS_DO entries, which the constructor starts empty so
 * entries can be added to a new instance.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;

    public class USERS_JOB
    {
        public USERS_JOB()
        {
            this.USERS_DO = new HashSet<USERS_DO>();
        }
    
        public int USERS_JOB_ID { get; set; }
        public string USERS_JOB_NAME_VC { get; set; }
        public string USERS_JOB_DESCRIPTION_VC { get; set; }
    
        public virtual System.Collections.Generic.ICollection<USERS_DO> USERS_DO { get; set; }
    }
}
