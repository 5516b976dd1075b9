/*
 * Carries an operation's outcome: a success flag, an error message and an untyped result list.
 */
using System.Collections.Generic;

namespace Zennenex.CustomerClub.WinService.DTO
{
    public class ResultDto
    {
        public bool IsSuccessfull { get; set; }
        public string ErrorMessage { get; set; }
        public List<object> Result { get; set; }
    }
}
