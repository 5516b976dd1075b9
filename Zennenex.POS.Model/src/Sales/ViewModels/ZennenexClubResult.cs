/*
 * Generic result wrapper with a success flag, error text and a list of T. ZennenexClubDefaultReult
 * has no members.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    using System.Collections.Generic;

    public class ZennenexClubResultDto<T>
    {
        public bool IsSuccessfull { get; set; }

        public string ErrorMessage { get; set; }

        public List<T> Results { get; set; }
    }

    public class ZennenexClubDefaultReult
    {

    }

}
