/*
 * Outcome of one POS exchange; TransactionInfo stays null unless the parsed response contained
 * tags.
 */
using System;
using System.Runtime.InteropServices;

namespace Commander.Bean
{
    [ComVisible(false)]
    public class ResponseBean
    {
        public String AdditionalData = "";
        public bool Success = false;
        public int ErrorCode = 0;
        public Transaction TransactionInfo = null;
    }
}
