/*
 * Payment kinds: Single for one amount, Share for several.
 */
using System;

namespace Telbebex.Pc2Pos.Infrastructure
{
    public enum AccountType
    {
        Single , 
        Share
    }
}
