using AutoMapper;
using Xunit;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Core.Tests
{
    public class MapperTests
    {
        [Fact]
        public void AccountMapsBothWaysAs047ConfiguresIt()
        {
            ((IServiceInitializer)new Zennenex.Accounting.Business.ModuleInitializer()).Initialize();
            // Each field gets a distinct nonzero value, so an unmapped or swapped field shows up
            // as a mismatch.
            var account = new Account { Id = 7, Name = "Cash", AccountTypeId = 2, ParentId = 1, BranchEntityId = 3 };

            var dto = Mapper.Map<AccountDto>(account);
            // Explicit source and destination types exercise the reverse map as well.
            var back = Mapper.Map<AccountDto, Account>(dto);

            Assert.Equal(new object[] { 7, "Cash", 2, 1, 3 }, new object[] { dto.Id, dto.Name, dto.AccountTypeId, dto.ParentId, dto.BranchEntityId });
            Assert.Equal(new object[] { 7, "Cash", 2, 1, 3 }, new object[] { back.Id, back.Name, back.AccountTypeId, back.ParentId, back.BranchEntityId });
        }
    }
}
