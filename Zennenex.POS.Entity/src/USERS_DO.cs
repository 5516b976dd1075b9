/*
 * Records one entry that ties a user to a job, with an optional date, description and ForeignId.
 * Every field except the key is nullable, so an entry may lack any of them.
 */
namespace Zennenex.POS.Entity
{
    using System;

    public class USERS_DO
    {
        public int USERS_DO_ID { get; set; }
        public Nullable<int> USERS_ID { get; set; }
        /// <summary>
        /// Despite the _VC suffix, this holds a DateTime?, not text.
        /// </summary>
        public Nullable<System.DateTime> USERS_DO_DATE_VC { get; set; }
        public string USERS_DO_DESCRIPTION_VC { get; set; }
        public Nullable<int> USERS_JOB_ID { get; set; }
        public Nullable<int> ForeignId { get; set; }
    
        public virtual USERS USERS { get; set; }
        public virtual USERS_JOB USERS_JOB { get; set; }
    }
}
