using System.ServiceModel;
using Xunit;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterClient.FactureReceiver;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.FactureStatus;
using Zennenex.POS.CallCenter.Host;
using Zennenex.POS.Model.CallCenter.DTO;

namespace CallCenter.Tests
{
    /// <summary>
    /// Shares a collection with RejectRequestTests. xUnit runs one collection's tests one at a
    /// time, so host initialisation and the DI rebinding never overlap.
    /// </summary>
    [Collection("call-center modules")]
    public class CallCenterServiceTests
    {
        private static ExceptionDetail Innermost(ExceptionDetail detail)
        {
            // The service wraps the SqlException, so the test checks the bottom of the detail
            // chain rather than its top.
            return detail.InnerException == null ? detail : Innermost(detail.InnerException);
        }

        [Fact]
        public void InvoiceSentToTheBranchReceiverAndItsStatusReportedBackReachTheRepositories()
        {
            Modules.Initialize();
            var receiver = Program.Start(new FactureReceiverService());
            var status = Program.Start(new FactureStatusService());
            try
            {
                var client = new FactureReceiverServiceClient(new BasicHttpBinding(), new EndpointAddress("http://localhost:9137/CallCenter/Client/FactureReceiverService"));
                Assert.True(client.AreYouAlive());
                // Saving the order reads the settings and the member from SQL Server, which is not here.
                var addFault = Assert.Throws<FaultException<ExceptionDetail>>(() => client.AddFacture(new CallCenterFactureDto { Id = 7, MemberId = 3 }));
                Assert.Equal("System.Data.SqlClient.SqlException", Innermost(addFault.Detail).Type);

                var statusClient = new FactureStatusServiceClient(new BasicHttpBinding(), new EndpointAddress("http://localhost:9137/CallCenter/Server/FactureStatusService"));
                var statusFault = Assert.Throws<FaultException<ExceptionDetail>>(() => statusClient.AddFactureAccepted(1, 7));
                Assert.Equal("System.Data.SqlClient.SqlException", Innermost(statusFault.Detail).Type);
            }
            finally
            {
                // Both hosts are stopped even when an assert fails, so later tests can listen on
                // the same addresses.
                receiver.Stop();
                status.Stop();
            }
        }
    }
}
