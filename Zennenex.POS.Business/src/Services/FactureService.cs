/*
 * Loads, stores, browses and soft-deletes invoices (Facture). Each method builds its own
 * repository over a fresh context from the configured connection string, so calls share no state.
 * Insert, Edit and DeleteFacture read the record back by Id after writing and return that copy.
 * Browsing works on Ids: the last invoice has the highest Id, and previous and next take the
 * nearest Id below or above the given one.
 */
using System.Linq;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using Zennenex.POS.Business.Interfaces;
using System;

namespace Zennenex.POS.Business.Services
{
    public class FactureService : IFactureService
    {
        public Model.Facture Insert(Model.Facture facture)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            repository.Add(facture);
            return repository.Get(facture.Id);
        }

        public Model.Facture Edit(Model.Facture facture)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            repository.Edit(facture);
            return repository.Get(facture.Id);
        }

        public Model.Facture Get(int id)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            return repository.Get(id);
        }

        public Model.Facture GetLastFacture(int userId)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            // Casting to int? lets Max yield null on an empty table, which ?? turns into 0 instead
            // of an exception; for example, Ids 3, 5 and 9 give 9.
            int factureId = repository.GetAll().Max(f => (int?)f.Id) ?? 0;
            return repository.Get(factureId);
        }

        public Model.Facture GetPreviousFacture(int userId, int currentFactureId)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            // Picks the nearest lower Id: with Ids 3, 5 and 9 and current 5 this is 3. When no Id
            // is lower, FirstOrDefault gives 0, which is then passed to Get.
            int factureId = repository.GetAll().Where(f => f.Id < currentFactureId).OrderByDescending(f => f.Id).Select(f => f.Id).FirstOrDefault();
            return repository.Get(factureId);
        }

        public Model.Facture GetNextFacture(int userId, int currentFactureId)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            // Picks the nearest higher Id: with Ids 3, 5 and 9 and current 5 this is 9. From 9
            // there is none, so 0 is passed to Get.
            int factureId = repository.GetAll().Where(f => f.Id > currentFactureId).OrderBy(f => f.Id).Select(f => f.Id).FirstOrDefault();
            return repository.Get(factureId);
        }

        public Model.Facture DeleteFacture(int factureId)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            Model.Facture facture = repository.Get(factureId);

            // An unknown Id returns null and writes nothing.
            if (facture == null)
                return null;

            // Deletion only flags the row and stamps the local time; the record stays in the
            // table.
            facture.IsDeleted = true;
            facture.DeleteDate = DateTime.Now;
            repository.Update(facture);
            return repository.Get(factureId);
        }

        public void ChangeDeliveryPrices(int factureId, int deliveryPaymentPrice, int driverSharePrice)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            Model.Facture facture = repository.GetAll().Where(f => f.Id == factureId).FirstOrDefault();

            // A missing invoice is ignored without error.
            if (facture == null)
                return;

            facture.DeliveryPaymentPrice = deliveryPaymentPrice;
            facture.DriverSharePrice = driverSharePrice;
            repository.Update(facture);
        }

        public Model.Facture GetByServerId(int serverFactureId)
        {
            FactureRepository repository = new FactureRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            return repository.GetByServerId(serverFactureId);

        } 
    }
}
