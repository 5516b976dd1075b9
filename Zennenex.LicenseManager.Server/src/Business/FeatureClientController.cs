using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LicenseManager.Server.Business
{
    /// <summary>
    /// Tracks which clients hold a seat for one feature, up to MaxClientsCount.
    /// </summary>
    class FeatureClientController
    {
        public string FeatureName { get; private set; }
        public List<Model.FeatureClient> Clients { get; private set; }

        public int MaxClientsCount { get; set; }

        private FeatureClientController()
        {
            Clients = new List<Model.FeatureClient>();
        }

        public FeatureClientController(string featureName, int maxClientCount)
            : this()
        {
            FeatureName = featureName;
            MaxClientsCount = maxClientCount;
        }

        /// <summary>
        /// A known client always passes and gets a new LastConnectedDate, even after the limit is
        /// lowered. A new client takes a seat only while one is free, and seats are never released
        /// here.
        /// </summary>
        public bool IsClientValid(string uniqueId)
        {
            Model.FeatureClient client = Clients.Where(c => c.UniqueName == uniqueId).FirstOrDefault();
            if (client != null)
            {
                client.LastConnectedDate = DateTime.Now;
                return true;
            }
            else if (Clients.Count < MaxClientsCount)
            {
                Clients.Add(new Model.FeatureClient()
                {
                    UniqueName = uniqueId,
                    LastConnectedDate = DateTime.Now,
                });
                return true;
            }
            else
                return false;
        }
    }
}
