using System.Collections.Generic;
using Xunit;
using Zennenex.POS.Infrastructure.WebService;

namespace Core.Tests
{
    public class ServiceStarterTests
    {
        /// <summary>
        /// Empty subclass, used only to build the generic base over the base service type.
        /// </summary>
        private class Starter : ServiceStarterBase<MainServiceBase>
        {
        }

        [Fact]
        public void StartWithoutMainServiceRecordsTheFailureInTheStatus()
        {
            var starter = new Starter();
            var errors = new List<ServiceMessageEventArgs>();
            starter.MessageReceived += (sender, e) => { if (e.MessageType == ServiceStarterMessageType.Error) errors.Add(e); };

            // MainService is left unset. Start must not throw; it reports the failure through the
            // status and the event.
            starter.Start();

            var status = starter.StatusService.GetStatus();
            Assert.False(status.IsMainServiceStartedSuccessfully);
            Assert.Equal("The Main Service has not been set", status.MainServiceErrorMessage);
            // Error code 2 and the title are matched exactly. Changing either text breaks this
            // test.
            Assert.Contains(errors, e => e.ErrorCode == 2 && e.Title == "The Main Service has not been set");
        }

        [Fact]
        public void StopOfAStarterThatNeverHostedShutsDownWithoutThrowing()
        {
            var starter = new Starter { MainService = new MainServiceBase() };

            // The test passes as long as Stop does not throw.
            starter.Stop();
        }
    }
}
