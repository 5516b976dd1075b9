using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using CallerId.Tests;
using Xunit;
using Zennenex.POS.Business.Services;
using Zennenex.POS.Model.Scale;

namespace PosBusiness060.Tests
{
    /// <summary>060's scale services over a pseudo-terminal pair: the test writes the scale's weight lines.</summary>
    public class ScaleTests
    {
        /// <summary>
        /// The port is read by reflection so the test can raise DataReceived itself right after
        /// writing a line.
        /// </summary>
        static SerialPort PortOf(object device) =>
            (SerialPort)device.GetType().GetField("_port", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(device);

        [Fact]
        public void LandaroReadsAWeightAndReportsSettingZero()
        {
            using (var line = new PseudoTerminal())
            {
                var scale = new ScaleService(line.Device).GetScale();
                var readings = new List<(double, bool, string)>();
                scale.EventRequestToWeightChanged += r => readings.Add((r.Weight, r.IsSuccessful, r.Message));
                // The port belongs to the scale's inner manager, not to the scale.
                var manager = scale.GetType().GetField("scaleManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scale);
                line.Write("1.250\n");
                PseudoTerminal.RaiseDataReceived(PortOf(manager));
                scale.SetZero();
                // Taken before CancelConnection, whose disconnect reading then becomes the last
                // one.
                var zeroing = readings[readings.Count - 1];
                scale.CancelConnection();
                Assert.Contains((1.25, true, "ترازو متصل است"), readings);
                Assert.Equal((false, "در حال صفر کردن"), (zeroing.Item2, zeroing.Item3));
                Assert.Equal("ارتباط با ترازو قطع است", readings[readings.Count - 1].Item3);
            }
        }

        [Fact]
        public void BayamaxReadsTheSlashAsDecimalPoint()
        {
            using (var line = new PseudoTerminal())
            {
                var scale = new BayamaxService(line.Device);
                ScaleResult reading = null;
                scale.EventRequestToWeightChanged += r => reading = r;
                line.Write("1/250\n");
                // This service keeps its port under the PosScale field.
                PseudoTerminal.RaiseDataReceived(PortOf(typeof(BayamaxService).GetField("PosScale", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scale)));
                scale.CancelConnection();
                Assert.Equal(1.25, reading.Weight);
            }
        }
    }
}
