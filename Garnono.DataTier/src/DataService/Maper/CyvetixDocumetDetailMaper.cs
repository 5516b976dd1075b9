/*
 * Declares a mapper class that has no members.
 */
using Garnono.Core.Models;

namespace Garnono.DataTier.DataService.Maper
{
    public class CyvetixDocumetDetailMaper
    {
    }
}
