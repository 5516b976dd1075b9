/*
 * Contract for types that expose a System.Configuration Configuration object.
 */
using System.Configuration;
using System.Runtime.CompilerServices;

namespace Zennenex.Utility
{
    public interface IConfigFileUtilityInstallationPathFinderStrategy
    {
        /// <summary>
        /// Get-only, so callers can read the value but cannot replace it.
        /// </summary>
        System.Configuration.Configuration Config { get; }
    }
}
