/*
 * Entity service for Garcon, built on GenericEntityService over an IGarconRepository; its one
 * change is that GetAll copies the base result into a List with ToList.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Business.Shared;
using Zennenex.POS.Saloon.Data.Shared;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.BusinessLogic.Console.Saloon
{
    public class GarconService : GenericEntityService<Garcon, IGarconRepository>,
        IGarconService
    {
        public GarconService(IGarconRepository repository) : base(repository)
        { }
        public override List<Model.Saloon.EntityModels.Garcon> GetAll()
        {
            return base.GetAll().ToList();
        }
    }
}
