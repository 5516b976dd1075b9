/*
 * Table repository contract: generic entity operations plus reading and replacing a table's token
 * GUID.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Saloon.EntityModels;
using System;

namespace Zennenex.POS.Saloon.Data.Shared
{
    public interface ITableRepository: IEntityRepository<Table>
    {
        Guid ChangeTableToken(int tableID);
        Guid? GetTableToken(int tableID);
    }
}
