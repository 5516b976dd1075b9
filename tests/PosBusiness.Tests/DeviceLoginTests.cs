using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Handheld.Tests;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Data;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Data.Repository.Security;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness;
using Zennenex.POS.NewBusiness.Android;
using Zennenex.POS.NewBusiness.DeviceBusiness;
using Zennenex.POS.NewBusiness.CustomException;
using Zennenex.POS.NewBusiness.Security;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.Utility;
using Ninject;

namespace PosBusiness.Tests
{
    /// <summary>The handheld login as the NewBusiness services run it, over an in-memory unit of work (the tables live in SQL Server).</summary>
    [Collection("container")]
    public class DeviceLoginTests
    {
        private readonly Fake<IUnitOfWork> _uow = new Fake<IUnitOfWork>();
        private readonly Fake<IDeviceRepository> _devices = new Fake<IDeviceRepository>();
        private readonly Fake<ISessionRepository> _sessions = new Fake<ISessionRepository>();
        private readonly List<Session> _alive = new List<Session>();
        private readonly List<Session> _closed = new List<Session>();
        private ConnectedDevice _added;

        static DeviceLoginTests()
        {
            ConnectionUtility.ConnectionString = "Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True";
            new ServiceInitializer().Initialize();
        }

        public DeviceLoginTests()
        {
            var users = new Fake<IUserRepository>().On("GetUserByName", a => (string)a[0] != "ali" ? null
                : new USERS { USERS_ID = 7, USERS_NAME_VC = "ali", USERS_PASSWORD_VC = UserClass.GetIncome("1234"), USERS_ENABLE = true, USER_GROUP_ID = 3, SendSMS = false });
            var permissions = new Fake<IPermissionRepository>().On("GetUserGroupPermission", a => new List<PERMISSION_OF_USER_GROUP> { new PERMISSION_OF_USER_GROUP { PERMISSION_ID = 51, USER_GROUP_ID = 3 } });
            _devices.On("GetLastDeviceLockId", a => 0).On("Add", a => _added = (ConnectedDevice)a[0]);
            _sessions.On("GetMany", a => _alive.Where(((Expression<Func<Session, bool>>)a[0]).Compile()).ToList())
                .On("CloseSessions", a => { _closed.AddRange((IEnumerable<Session>)a[0]); return null; })
                .On("CreateNewSession", a => new Session { DeviceId = (int)a[0], UserId = (int)a[1], Token = Guid.NewGuid() });
            _uow.On("get_User", a => users.Object).On("get_ConnectedDevice", a => _devices.Object).On("get_Session", a => _sessions.Object)
                .On("get_Permission", a => permissions.Object).On("SetSession", a => _uow.Object);
            DIContainer.Current.Kernel.Rebind<IUnitOfWork>().ToConstant(_uow.Object);
        }

        private UserClass login(string password, DeviceCategoryEnum category = DeviceCategoryEnum.Tablet, IDeviceSpecification specification = null)
        {
            return SecurityService.Login(Guid.Empty, "tab-1", category, "00:11:22:33:44:55", "127.0.0.1", "tablet 1", "waiter 2.0", "ali", password, specification);
        }

        [Fact]
        public void NewTabletIsRegisteredAndTheUsersOtherSessionIsClosed()
        {
            _alive.Add(new Session { Id = 1, UserId = 7, DeviceId = 4, Token = Guid.NewGuid() });
            _alive.Add(new Session { Id = 2, UserId = 8, DeviceId = 5, Token = Guid.NewGuid() });

            var user = login("1234");

            Assert.Equal(1, _added.LockDeviceId);
            Assert.Equal((byte)DeviceCategoryEnum.Tablet, _added.DeviceCategory);
            Assert.Equal(new[] { 1 }, _closed.Select(s => s.Id));
            Assert.Equal(7, user.Session.UserId);
            Assert.Equal(51, user.PermissionList.Single().PERMISSION_ID);
        }

        [Fact]
        public void WrongPasswordIsRefusedBeforeTheDeviceIsLookedUp()
        {
            Assert.Throws<InvalidUserException>(() => login("4321"));
            Assert.Empty(_devices.Calls);
        }

        [Fact]
        public void BlockedDeviceGetsNoSession()
        {
            _devices.On("GetDeviceByDeviceId", a => new ConnectedDevice { Id = 4, Blocked = true });

            Assert.Throws<Exception>(() => login("1234"));
            Assert.DoesNotContain("CreateNewSession", _sessions.Calls);
        }

        [Fact]
        public void WaiterAppIsRefusedWhileTheLicenceServerGivesNoAnswer()
        {
            var refused = Assert.Throws<Exception>(() => login("1234", DeviceCategoryEnum.Waiter, DeviceSpecificationSelector.GetSpecification(DeviceCategoryEnum.Waiter)));

            Assert.StartsWith("امکان برقراری ارتباط با سرور قفل", refused.Message);
            Assert.DoesNotContain("CreateNewSession", _sessions.Calls);
        }

        [Fact]
        public void FiveHundredConnectedDevicesRefuseAnotherSession()
        {
            _alive.AddRange(Enumerable.Range(1, 500).Select(i => new Session { Id = i, UserId = 100 + i, DeviceId = i }));

            Assert.Throws<Exception>(() => Controller.GetService<ISessionService>().RequestSession(600, 7, "waiter 2.0"));
            Assert.DoesNotContain("CreateNewSession", _sessions.Calls);
        }

        [Fact]
        public void WaiterIsLookedUpByTheUserItBelongsTo()
        {
            var waiters = new Fake<Zennenex.POS.Data.Repository.IWaiterRepository>().On("GetWaiterByUserId", a => new FACTURE_INCHARGE { FACTURE_INCHARGE_ID = 3 });
            _uow.On("get_Waiter", a => waiters.Object);

            Assert.Equal(3, new Zennenex.POS.NewBusiness.Sale.WaiterService().GetWaiterByUserId(null, 7)?.FACTURE_INCHARGE_ID);
        }

        [Fact]
        public void UpdatedSettingIsSavedWithItsNewValue()
        {
            SETTINGS updated = null;
            var settings = new Fake<ISettingRepository>().On("GetSettingById", a => new SETTINGS { SETTING_ID = (int)a[0], SETTING_VALUE_VC = "old" })
                .On("Update", a => { updated = (SETTINGS)a[0]; return null; });
            _uow.On("get_Setting", a => settings.Object);

            new Zennenex.POS.NewBusiness.Setting.SettingService().UpdateSetting(null, 12, "new");

            Assert.Equal("new", updated.SETTING_VALUE_VC);
        }
    }
}
