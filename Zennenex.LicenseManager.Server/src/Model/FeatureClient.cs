/*
 * Holds a client's unique name and when it last connected.
 */
using System;

namespace Zennenex.LicenseManager.Server.Model
{
    class FeatureClient
    {
        public string UniqueName { get; set; }

        public DateTime LastConnectedDate { get; set; }
    }
}
