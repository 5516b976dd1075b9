/*
 * Reads unsynced invoices for a branch under selection options, and the member list.
 */
using Garnono.Core.Args;
using Garnono.Core.Models;
using System.Collections.Generic;

namespace Garnono.Core.Interfaces
{
    public interface IZennenexService
    {
        ZennenexInvoice[] GetUnsyncedFactures(Branch selectedBranch, FactureSelectionOptions options);

        IEnumerable<Member> GetMembers();
    }
}
