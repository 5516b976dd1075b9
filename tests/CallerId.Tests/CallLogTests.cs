using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;
using Zennenex.CallerId.Business.DeviceManagers;
using Zennenex.CallerId.Business.Devices;
using Zennenex.CallerId.Model;
using Zennenex.CallerId.Service;

namespace CallerId.Tests
{
    public class CallLogTests
    {
        [Fact]
        public void LineRingsIsAnsweredAndAnUnansweredRingTurnsMissed()
        {
            var controller = new DanjehDeviceController(new DeviceInfo(5, DeviceType.Danjeh, "COM5", 2, "pc"), true);
            controller.OnNewIncomingCall(7, 0);
            controller.OnNewEvent(6, 0, CallerIdEventType.Answer);
            Assert.Equal(CallerIdEventType.Ring, controller.Lines[0].State);
            controller.OnNewEvent(7, 0, CallerIdEventType.Answer);
            Assert.Equal(CallerIdEventType.Answer, controller.Lines[0].State);

            controller.OnNewIncomingCall(8, 1);
            Assert.Empty(controller.GetMissedCalls());
            controller.Lines[1].Time = DateTime.Now.AddSeconds(-61);
            Assert.Equal(8, controller.GetMissedCalls().Single().CallId);
        }

        [Fact]
        public void ListenerLogsNoCallForALineTheDeviceLacks()
        {
            var log = new List<string>();
            EventHandler<string> onLog = (s, m) => log.Add(m);
            Logger.TestEventOccured += onLog;
            // The listener registers device 6 with DeviceManager, which is why
            // GetDeviceController(6) finds it.
            var listener = new BaseDeviceListener(new List<DeviceInfo> { new DeviceInfo(6, DeviceType.Danjeh, "COM6", 2, "pc") }, true);
            try
            {
                DeviceManager.GetDeviceController(6).AddToBuffer(new DanjehMessage("05:CID:09121234567@"));
            }
            finally
            {
                listener.Dispose();
                // TestEventOccured is static and must be unhooked, or this list keeps collecting
                // other tests' log lines.
                Logger.TestEventOccured -= onLog;
            }
            Assert.Contains(log, m => m.Contains("PARSE - INVALID LINE NUMBER = 4"));
        }
    }

    public class ServiceTests
    {
        [Fact]
        public void ServiceRetriesWhileTheDatabaseIsAwayAndStops()
        {
            var log = new List<string>();
            EventHandler<string> onLog = (s, m) => { lock (log) log.Add(m); };
            Func<string, int> count = text => { lock (log) return log.Count(m => m.Contains(text)); };
            Logger.TestEventOccured += onLog;
            ZennenexCallerIdService.IsInteractive = true;
            try
            {
                var service = new ZennenexCallerIdService();
                service.StartInteractive();
                // Waits up to 300 × 100 ms = 30 s for two start crashes, that is, at least one
                // retry with no database present.
                for (var i = 0; i < 300 && count("crashed (starting)") < 2; i++)
                    Thread.Sleep(100);
                service.StopInteractive();
                // Waits up to 10 s for the stop to be logged; the assert then requires it exactly
                // once.
                for (var i = 0; i < 100 && count("successfully stopped") == 0; i++)
                    Thread.Sleep(100);
            }
            finally
            {
                Logger.TestEventOccured -= onLog;
            }
            Assert.True(count("crashed (starting)") >= 2);
            Assert.Equal(1, count("successfully stopped"));
        }
    }
}
