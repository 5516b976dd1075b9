using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject;
using Handheld.Tests;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.RabbitMQListener;
using Zennenex.POS.Entity;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.RabbitMQ.Sender.DTO;
using Zennenex.Utility;

namespace PosBusiness.Tests
{
    /// <summary>A table move (062) on the local RabbitMQ broker, heard by the console's receiver; the move itself is SQL Server's and answered in memory.</summary>
    [Collection("container")]
    public class TableMoveTests : IDisposable
    {
        // The console's and the publisher's connections are closed, or the test run does not end.
        public void Dispose()
        {
            ((RabbitMQ.Client.IConnection)typeof(ConsoleMessageReceiver).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ConsoleMessageReceiver.Instance))?.Close();
            ((Zennenex.RabbitMQ.Sender.Configuration)typeof(Zennenex.POS.BusinessLogic.Console.Invoice.Invoice).GetField("_tablesStatusConfiguration", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?.Disconnect();
        }

        [Fact]
        public void AMoveSendsTheStatesOfBothTablesToTheConsoles()
        {
            // The broker is the SQL server's host.
            ConnectionUtility.ConnectionString = "Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True";
            CurrentSettings.CurrentUser = new UserClass { User = new USERS { USERS_ID = 27 } };
            // The senders declare the exchanges the console's queues are bound to.
            new Zennenex.RabbitMQ.Sender.Configuration(new Zennenex.RabbitMQ.Sender.Connections.ZennenexConnection()).Disconnect();
            var heard = new BlockingCollection<FactureOutputDto>();
            ConsoleMessageReceiver.Instance.ChangeTableEventHandler += (s, e) => heard.Add(((FactureOutputRabbitMqEventArg)e).FactureOutputDto);
            ConsoleMessageReceiver.Instance.Init();
            DIContainer.Current.Kernel.Rebind<IFactureService>().ToConstant(new Fake<IFactureService>().On("ChangeTableOfFacture",
                a => new List<Driver> { new Driver { Id = 2701, FactureOutputState = 0 }, new Driver { Id = 2702, FactureOutputState = 2 } }).Object);

            Zennenex.POS.BusinessLogic.Console.Saloon.Table.ChangeTableOfFacture(new List<Facture> { new Facture { Id = 40 } }, 2702, true);

            var states = new Dictionary<int, int>();
            while (states.Count < 2 && heard.TryTake(out var dto, 10000))
                if (dto.Id > 2700)
                    states[dto.Id] = dto.FactureOutputState;
            Assert.Equal(new[] { 0, 2 }, new[] { 2701, 2702 }.Select(id => states.TryGetValue(id, out var state) ? state : -1));
        }
    }
}
