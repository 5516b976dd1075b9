using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Business.DeviceControllers;
using Zennenex.CallerId.Business.DeviceManagers;
using Zennenex.CallerId.Business.Devices;
using Zennenex.CallerId.Model;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CallerId.Tests
{
    /// <summary>
    /// The assembly attribute above runs these tests one at a time. They share the static
    /// DeviceManager and ComDeviceManager.Instance.
    /// </summary>
    public class DeviceControllerTests
    {
        [Fact]
        public void DanjehFramesOverPseudoTerminal()
        {
            using (var pty = new PseudoTerminal())
            {
                var device = new DeviceInfo(1, DeviceType.Danjeh, "COM1", 2, "pc") { PortName = pty.Device };
                var frames = new List<ControllerBuffer>();
                // Hooked before registering, so no frame is missed. Unhooked in finally because
                // the event is static.
                DeviceManager.ControllerBufferCompleted += frames.Add;
                try
                {
                    Assert.Equal(DeviceManager.RegisterDeviceResult.Ok, DeviceManager.RegisterDevice(device));
                    // Reads the private _serialPort field by reflection, so renaming that field
                    // breaks this test.
                    var port = (SerialPort)typeof(Zennenex.CallerId.Business.Devices.DanjehDeviceController)
                        .GetField("_serialPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DeviceManager.GetDeviceController(1));
                    pty.Write("02:CID:0912");
                    // Each write is followed by RaiseDataReceived, so the controller reads at a
                    // known point in the test.
                    PseudoTerminal.RaiseDataReceived(port);
                    // Half a frame with no '@' completes nothing.
                    Assert.Empty(frames);
                    pty.Write("1234567 @##@");
                    PseudoTerminal.RaiseDataReceived(port);
                }
                finally
                {
                    DeviceManager.ControllerBufferCompleted -= frames.Add;
                    DeviceManager.UnRegisterDevice(device);
                }
                // The asserts come after finally, so the device is unregistered even when they
                // fail.
                Assert.Equal(2, frames.Count);
                var ring = frames[0].Controller.Parse(frames[0].Buffer);
                Assert.Equal(CallerIdEventType.Ring, ring.EventKind);
                Assert.Equal(1, ring.LineNumber);
                Assert.Equal("09121234567", ring.PhoneNumber);
                Assert.Equal(CallerIdEventType.NA, frames[1].Controller.Parse(frames[1].Buffer).EventKind);
            }
        }

        [Fact]
        public void FirstGenerationDanjehRingsOverPseudoTerminal()
        {
            using (var pty = new PseudoTerminal())
            {
                var rings = new List<CallerIdEventArgs>();
                ComDeviceManager.Instance.RingStarted += (s, e) => rings.Add(e);
                ComDeviceManager.Instance.RegisterDevice(new DeviceInfo(2, DeviceType.Danjeh, "COM2", 2, "pc") { PortName = pty.Device });
                // Reaches the controller through the private _deviceControllers map, keyed by port
                // name, and then through its private _serialPort.
                var port = (SerialPort)typeof(BaseComDeviceController).GetField("_serialPort", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(((Dictionary<string, BaseComDeviceController>)typeof(ComDeviceManager).GetField("_deviceControllers", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(ComDeviceManager.Instance))[pty.Device]);

                // "3:Ring@" raises no ring of its own; the only ring asserted comes from the next
                // frame. Its number "02144556677" is reported without its 021 prefix, as
                // "44556677".
                pty.Write("3:Ring@");
                PseudoTerminal.RaiseDataReceived(port);
                pty.Write("2:0214");
                // The rest of the frame is written only after reading has started, so the reader
                // has to wait for it. Wait(5000) fails the test instead of hanging.
                var reading = Task.Run(() => PseudoTerminal.RaiseDataReceived(port));
                pty.Write("4556677@");
                Assert.True(reading.Wait(5000));

                Assert.Single(rings);
                Assert.Equal(2, rings[0].Info.LineNumber);
                Assert.Equal("44556677", rings[0].Info.PhoneNumber);
            }
        }

        [Fact]
        public void FirstGenerationDanjehSkipsAConnectFrame()
        {
            using (var pty = new PseudoTerminal())
            {
                var rings = new List<CallerIdEventArgs>();
                ComDeviceManager.Instance.RingStarted += (s, e) => rings.Add(e);
                ComDeviceManager.Instance.RegisterDevice(new DeviceInfo(5, DeviceType.Danjeh, "COM5", 2, "pc") { PortName = pty.Device });
                var port = (SerialPort)typeof(BaseComDeviceController).GetField("_serialPort", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(((Dictionary<string, BaseComDeviceController>)typeof(ComDeviceManager).GetField("_deviceControllers", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(ComDeviceManager.Instance))[pty.Device]);

                pty.Write("Connect@");
                PseudoTerminal.RaiseDataReceived(port);
                pty.Write("1:02144556677@");
                PseudoTerminal.RaiseDataReceived(port);

                Assert.Equal("44556677", Assert.Single(rings).Info.PhoneNumber);
            }
        }

        [Fact]
        public void TildaKishRingThenRepeatedRing()
        {
            var controller = new TildaKishDeviceController(new DeviceInfo(3, DeviceType.TildaKish, "HID", 2, "pc"), true);
            var frames = new List<ControllerBuffer>();
            controller.BufferCompleted = frames.Add;
            controller.AddToBuffer(new TildaKishMessage(2, "021-44556677", CallerIdEventType.Ring));
            controller.AddToBuffer(new TildaKishMessage(2, " ", CallerIdEventType.Ring));

            var ring = controller.Parse(Assert.Single(frames).Buffer);
            Assert.Equal(CallerIdEventType.Ring, ring.EventKind);
            Assert.Equal(1, ring.LineNumber);
            Assert.Equal("44556677", ring.PhoneNumber);
            controller.OnNewIncomingCall(9, 1);
            var again = controller.Parse(frames[0].Buffer);
            Assert.Equal(CallerIdEventType.Connected, again.EventKind);
            Assert.Equal(9, again.CallId);
        }

        [Fact]
        public void OjeSegalMessages()
        {
            var controller = new OjeSegalDeviceController(new DeviceInfo(4, DeviceType.OjeSegal, "USB", 2, "pc"), true);
            var frames = new List<ControllerBuffer>();
            controller.BufferCompleted = frames.Add;
            controller.AddToBuffer(new OjeSegalMessage(1, "C09121234567,0"));
            // An empty message adds no frame.
            controller.AddToBuffer(new OjeSegalMessage(1, ""));

            var ring = controller.Parse(Assert.Single(frames).Buffer);
            Assert.Equal(CallerIdEventType.Ring, ring.EventKind);
            Assert.Equal(0, ring.LineNumber);
            Assert.Equal("09121234567", ring.PhoneNumber);
            Assert.Equal(CallerIdEventType.End, controller.Parse(new OjeSegalMessage(2, "N12D3")).EventKind);
            Assert.Equal(CallerIdEventType.NA, controller.Parse(new OjeSegalMessage(1, "?x")).EventKind);
            // Parse gives null for "C1," rather than an event, unlike "?x", which gives NA.
            Assert.Null(controller.Parse(new OjeSegalMessage(0, "C1,")));
        }

        [Fact]
        public void DropFileRaisesTheCallAndIsRemoved()
        {
            // A fresh folder per run, so files left by another run are not picked up.
            var dir = Path.Combine(Path.GetTempPath(), "callerid-drop-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, "call1.txt");
            File.WriteAllText(file, "02144556677\r\n");
            CallerIdEventArgs ring = null;
            using (var controller = new LegacySystemController(dir))
            {
                controller.RingStarted += (s, e) => ring = e;
                // Polls for up to 50 × 100 ms = 5 s, pumping this thread's window messages between
                // checks.
                for (var i = 0; i < 50 && ring == null; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            Assert.Equal("44556677", ring.Info.PhoneNumber);
            Assert.Equal("نامشخص", ring.Info.VoipLineName);
            // The drop file is deleted once it has been read.
            Assert.False(File.Exists(file));
        }
    }
}
