/*
 * Account with a code and a level; ToString joins the code, the Name and a labelled level number.
 */
namespace Garnono.Common.Models
{
    using System;

    public class Account : EntityBase
    {
        public string code;
        public int level;
        public override string ToString()
        {
            return String.Format("{0} - {1} - سطح{2}", this.code, this.Name, this.level);
        }
    }
}
