/*
 * Carries an authentication outcome: a success flag, a description, and the branches returned,
 * each an id and a name.
 */
using System.Collections.Generic;

namespace Zennenex.Reporting.Base.Model
{
    public class AuthenticateResultModel
    {
        public bool IsAuthenticate { get; set; }
        public string Description { get; set; }

        public List<Branch> Branches { get; set; }

        /// <summary>
        /// Branches starts as an empty list, not null.
        /// </summary>
        public AuthenticateResultModel()
        {
            Branches = new List<Branch>();
        }
    }

    public class Branch
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
