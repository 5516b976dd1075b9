/*
 * Exception that carries only a message.
 */
using System;

namespace Zennenex.POS.NewBusiness.CustomException
{

    public class InvalidUserException: Exception
    {
         public InvalidUserException(string message):base(message)
         {
         }
    }
}
