using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Ninject;
using PPCServerAndroid;
using Ralnozo;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LicenseManager.Client.Business;
using Zennenex.LicenseManager.Client.WebServiceClients.ZennenexLicenseServer;
using Zennenex.POS.Data.Repository;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Data.Repository.Security;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.Utility;

namespace Handheld.Tests
{
    /// <summary>
    /// The handheld service as its host creates it, over an in-memory unit of work (the tables live in SQL Server).
    /// </summary>
    public class HandheldServiceTests
    {
        /// <summary>
        /// A fixed server time makes ages and timestamps exact, for example 20:00 minus 25 minutes.
        /// </summary>
        private static readonly DateTime Now = new DateTime(2026, 12, 13, 20, 0, 0);
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own unit of work and
        /// sessions.
        /// </summary>
        private readonly Fake<IUnitOfWork> _uow = new Fake<IUnitOfWork>();
        private readonly List<Session> _sessions = new List<Session>();

        /// <summary>
        /// The connection string is set before Initialize, once per test class.
        /// </summary>
        static HandheldServiceTests()
        {
            ConnectionUtility.ConnectionString = "Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True";
            new ServiceInitializer().Initialize();
        }

        public HandheldServiceTests()
        {
            var sessions = Rows<ISessionRepository, Session>(_sessions);
            // SetSession returns the same unit of work, so chained calls stay on it.
            _uow.On("get_Session", a => sessions.Object).On("SetSession", a => _uow.Object).On("GetServerDateTime", a => Now);
            // Rebinding in each test swaps in this test's unit of work over the previous one.
            DIContainer.Current.Kernel.Rebind<IUnitOfWork>().ToConstant(_uow.Object);
        }

        /// <summary>A repository over the rows: GetMany and FirstOrDefault apply the caller's filter.</summary>
        private static Fake<TRepository> Rows<TRepository, T>(IEnumerable<T> rows)
        {
            // A null filter takes every row. Anything other than an Expression<Func<T, bool>>
            // throws InvalidCastException.
            Func<object, Func<T, bool>> filter = where => where == null ? (t => true) : ((Expression<Func<T, bool>>)where).Compile();
            // The rows are filtered when the call is made, so sessions added later to _sessions
            // are still found.
            return new Fake<TRepository>().On("GetMany", a => rows.Where(filter(a[0])).ToList()).On("FirstOrDefault", a => rows.FirstOrDefault(filter(a[0])));
        }

        private void Repo<T>(params T[] rows) where T : class
        {
            var repository = Rows<IRepository<T>, T>(rows);
            // The key uses typeof(T).Name, matching how Fake names generic calls.
            _uow.On("Repo`" + typeof(T).Name, a => repository.Object);
        }

        private SessionInfo SessionOf(int userId)
        {
            // The session id equals the user id. Each call makes a new token, so one user can hold
            // several sessions.
            var session = new Session { Id = userId, UserId = userId, Token = Guid.NewGuid() };
            _sessions.Add(session);
            return new SessionInfo { UserId = userId, Token = session.Token };
        }

        [Fact]
        public void TableInfoListsActiveTablesUnderTheirCategoriesAndLeavesOutEmptyCategories()
        {
            Repo(new FACTURE_OUTPUT_KIND { FACTURE_OUTPUT_KIND_ID = 1, FACTURE_OUTPUT_KIND_NAME_VC = "سالن" }, new FACTURE_OUTPUT_KIND { FACTURE_OUTPUT_KIND_ID = 2, FACTURE_OUTPUT_KIND_NAME_VC = "حیاط" });
            var tables = Rows<ITableRepository, FACTURE_OUTPUT>(new[]
            {
                new FACTURE_OUTPUT { FACTURE_OUTPUT_ID = 10, FACTURE_OUTPUT_KIND_ID = 1, FACTURE_OUTPUT_NAME_VC = "میز ۱۰", FactureOutputState = 2 },
                new FACTURE_OUTPUT { FACTURE_OUTPUT_ID = 11, FACTURE_OUTPUT_KIND_ID = 2, FACTURE_OUTPUT_NAME_VC = "میز ۱۱", FACTURE_OUTPUT_ACTIVE_BL = false }
            });
            _uow.On("get_Table", a => tables.Object);

            // Category 2 holds only the inactive table 11, so it is left out.
            var category = Assert.Single(new PPCServiceAndroid().GetTableInfo(null, 0).TableCategories);

            Assert.Equal("سالن", category.Name);
            var table = Assert.Single(category.Tables);
            Assert.Equal(10, table.Id);
            Assert.Equal(2, table.Status);
        }

        [Fact]
        public void OrderOnTableComesWithItsLinesDescriptionsMemberAndAge()
        {
            var invoice = new FACTURE
            {
                FACTURE_ID = 5, FACTURE_OUTPUT_ID = 10, USERS_ID = 7, FACTURE_TIMEDATE_DT = Now.AddMinutes(-25), FACTURE_TOTAL_PRICE_IN = 90000, GuestCount = 3,
                MEMBER = new MEMBER { MEMBER_NAME_VC = "رضا", MEMBER_MOBILE_VC = "09120000000" },
                FACTURE_OUTPUT = new FACTURE_OUTPUT { FactureOutputState = 2 },
                FACTURE_CONTAINER = new List<FACTURE_CONTAINER>
                {
                    new FACTURE_CONTAINER { FACTURE_CONTAINER_ID = 1, FACTURE_CONTAINER_ROW = 1, WARE_ID = 3, FACTURE_CONTAINER_WARE_QUANTITY_VC = 2, FACTURE_CONTAINER_WARE_PRICE_IN = 45000,
                        FACTURE_CONTAINER_DESCRIPTION = new List<FACTURE_CONTAINER_DESCRIPTION> { new FACTURE_CONTAINER_DESCRIPTION { DESCRIPTION_ID = 4 } } }
                }
            };
            // Only table 10 has an invoice.
            var invoices = new Fake<IInvoiceRepository>().On("GetInvoiceByTableId", a => (int)a[0] == 10 ? invoice : null);
            _uow.On("get_Invoice", a => invoices.Object);

            var facture = new PPCServiceAndroid().GetFactureByTableId(SessionOf(7), 10);

            Assert.Equal(5, facture.Id);
            // The age is Now minus the invoice time, which is 25 minutes.
            Assert.Equal(TimeSpan.FromMinutes(25), facture.EntryTime);
            Assert.Equal("رضا", facture.MemberName);
            Assert.Equal(2, facture.FactureOutputState);
            var line = Assert.Single(facture.FactureContainers);
            Assert.Equal(2, line.Quantity);
            Assert.Equal(4, Assert.Single(line.Descriptions).DescriptionId);
        }

        [Fact]
        public void NewOrderIsSavedAsAnInvoiceWithItsLinesAndDescriptions()
        {
            FACTURE added = null;
            var invoices = new Fake<IInvoiceRepository>().On("Add", a => added = (FACTURE)a[0]);
            _uow.On("get_Invoice", a => invoices.Object).On("Repo`FACTURE_CONTAINER", a => new Fake<IRepository<FACTURE_CONTAINER>>().Object);
            // The string "null" must be stored as an empty description.
            var order = new Facture { TableId = 10, UserId = 7, TotalPrice = 90000, GuestCount = 3, Description = "null" };
            order.FactureContainers.Add(new FactureContainer { RowNumber = 1, WareId = 3, Quantity = 2, Price = 45000, Descriptions = { new FactureContainerDescription { DescriptionId = 4 } } });

            var summary = new PPCServiceAndroid().SaveNewFacture(SessionOf(7), order, false, Guid.Empty, null);

            Assert.True(summary.IsSuccessful);
            Assert.Equal(10, added.FACTURE_OUTPUT_ID);
            Assert.Equal("", added.FACTURE_DESCRIPTION_VC);
            // The invoice time comes from the server clock, not from the order.
            Assert.Equal(Now, added.FACTURE_TIMEDATE_DT);
            var line = Assert.Single(added.FACTURE_CONTAINER);
            Assert.Equal(3, line.WARE_ID);
            Assert.Equal(4, Assert.Single(line.FACTURE_CONTAINER_DESCRIPTION).DESCRIPTION_ID);
        }

        [Fact]
        public void EditedOrderIsCheckedOnlyForTheWaresItOrdersMoreOf()
        {
            // Two of ware 3 are already saved. The edit keeps those two and adds one of ware 8.
            var saved = new FACTURE { FACTURE_ID = 5, FACTURE_CONTAINER = new List<FACTURE_CONTAINER> { new FACTURE_CONTAINER { WARE_ID = 3, FACTURE_CONTAINER_WARE_QUANTITY_VC = 2 } } };
            var invoices = new Fake<IInvoiceRepository>().On("GetInvoiceById", a => (int)a[0] == 5 ? saved : null);
            var finished = new[] { new WARE { WARE_ID = 3, WARE_NAME_VC = "کباب", WareStatus = 0 }, new WARE { WARE_ID = 8, WARE_NAME_VC = "دوغ", WareStatus = 0 } };
            // Only ids passed in come back. Ware 3 would show in the answer if it were checked
            // too.
            var wares = new Fake<IWareRepository>().On("GetFinishedWareList", a => finished.Where(w => ((List<int>)a[0]).Contains(w.WARE_ID)).ToList());
            _uow.On("get_Invoice", a => invoices.Object).On("get_Ware", a => wares.Object);
            var order = new Facture { Id = 5, TableId = 10 };
            order.FactureContainers.Add(new FactureContainer { RowNumber = 1, WareId = 3, Quantity = 2 });
            order.FactureContainers.Add(new FactureContainer { RowNumber = 2, WareId = 8, Quantity = 1 });

            var answer = new PPCServiceAndroid().AreWaresAvailable(SessionOf(7), order, true);

            Assert.Contains("دوغ", answer);
            Assert.DoesNotContain("کباب", answer);
        }

        [Fact]
        public void MessageForATableReachesOnlyTheWaiterInChargeOfIt()
        {
            // Table 10 maps to in-charge 1, which is user 17. Table 11 maps to in-charge 2, which
            // is user 18.
            Repo(new FACTURE_INCHARGE_OUTPUT { FACTURE_INCHARGE_I_ID = 1, FACTURE_OUTPUT_O_ID = 10 }, new FACTURE_INCHARGE_OUTPUT { FACTURE_INCHARGE_I_ID = 2, FACTURE_OUTPUT_O_ID = 11 });
            Repo(new FACTURE_INCHARGE { FACTURE_INCHARGE_ID = 1, UserId = 17 }, new FACTURE_INCHARGE { FACTURE_INCHARGE_ID = 2, UserId = 18 });
            var service = new PPCServiceAndroid();

            Assert.True(service.SendMessageForWaiter(SessionOf(1), 10, "صورتحساب میز ۱۰"));

            Assert.Equal(10, Assert.Single(service.GetAllMessageForWaiter(SessionOf(17))).TableId);
            Assert.Empty(service.GetAllMessageForWaiter(SessionOf(18)));
        }

        [Fact]
        public void HandheldIsRefusedAtLoginWhenTheLicenceServerRefuses()
        {
            // A free port is found by binding port 0 and releasing it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var host = new ServiceHost(new LicenceServer());
            host.AddServiceEndpoint(typeof(ILicenceServer), new BasicHttpBinding(), "http://" + address + "/LicenseManagerService");
            host.Open();
            // The licence client is pointed at this host.
            LicenseController.Instance.Initialize(address);
            // The password is stored as GetIncome("1234"), so logging in with "1234" matches it.
            var users = new Fake<IUserRepository>().On("GetUserByName", a => new USERS { USERS_ID = 7, USERS_NAME_VC = "ali", USERS_PASSWORD_VC = UserClass.GetIncome("1234"), USERS_ENABLE = true, USER_GROUP_ID = 3, SendSMS = false });
            var devices = new Fake<IDeviceRepository>().On("GetDeviceByIdentifier", a => new ConnectedDevice { Id = 1, Identifier = (Guid)a[0] });
            var permissions = new Fake<IPermissionRepository>().On("HasThisPermission", a => true).On("GetUserGroupPermission", a => new List<PERMISSION_OF_USER_GROUP>());
            // Calls are recorded so the test can check that no session was created.
            var sessions = Rows<ISessionRepository, Session>(_sessions).On("CreateNewSession", a => new Session { DeviceId = (int)a[0], UserId = (int)a[1], Token = Guid.NewGuid() });
            _uow.On("get_User", a => users.Object).On("get_ConnectedDevice", a => devices.Object).On("get_Permission", a => permissions.Object).On("get_Session", a => sessions.Object);
            Func<string, SessionInfo> login = deviceId => new PPCServiceAndroid().Login(
                new DeviceInfo { DeviceIdentifier = Guid.NewGuid(), DeviceId = deviceId + "_2", MacAddress = "00:11:22:33:44:55", IpAddress = "127.0.0.1", DeviceName = deviceId }, "waiter 2.0", "ali", "1234");

            // Assert.Throws wants exactly Exception, not a subclass.
            var refused = Assert.Throws<Exception>(() => login("ppc-1"));

            Assert.Equal("دستگاه شما مجاز به استفاده از نرم افزار نیست.", refused.Message);
            // The refusal comes before any session is created.
            Assert.DoesNotContain("CreateNewSession", sessions.Calls);
            host.Close();
        }
    }

    /// <summary>The licence server's client check as the licence client asks it (058's contract).</summary>
    [ServiceContract(Name = "ILicenseManagerService", Namespace = "http://tempuri.org/")]
    public interface ILicenceServer
    {
        [OperationContract]
        Response IsClientValid(string message);
    }

    /// <summary>Stand-in for the licence server: answers every client check, and always refuses.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
    public class LicenceServer : ILicenceServer
    {
        /// <summary>
        /// Answers "False", encrypted using the first ';'-separated field of the decrypted request.
        /// </summary>
        public Response IsClientValid(string message)
        {
            var parts = SecurityHelper.Decrypt(message).Split(';');
            return new Response { Value = SecurityHelper.Encrypt(false.ToString(), parts[0]), Status = new Status() };
        }
    }
}
