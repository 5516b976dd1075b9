/*
 * Drives a scale through the native SensorDll.dll library using P/Invoke. The constructor
 * registers two managed callbacks under the ids "SENSORINFO" and "IS1INFO", then opens the port at
 * 9600 baud. The native side calls DisplayIS1Info, which raises EventRequestToWeightChanged with
 * the parsed weight only when the status is "S". DisplaySensorInfo looks up a unit name but raises
 * nothing. CancelConnection closes the library connection, while Reset and SetZero do nothing.
 * DllClass and SensorDllCall declare the same native entry points, and the service calls DllClass.
 */
using System;
using System.Text;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.Scale;
using System.Globalization;

namespace Zennenex.POS.Business.Services
{
    public class ChineseScaleService : IScaleService
    {
        /// <summary>
        /// The delegates handed to native code are kept in fields so they stay reachable. A
        /// delegate referenced only by native code can be garbage-collected, and a later callback
        /// through it would then fail.
        /// </summary>
        private DllClass.SensorInfo sendorinfo;
        private DllClass.IS1Info is1Info;
        /// <summary>
        /// Indexed by the UnitChar value from the sensor callback, with 16 entries. A value outside
        /// 0 to 15 throws IndexOutOfRangeException inside the native callback.
        /// </summary>
        string[] WeithUnit = { "Gram", "Kilogram", "mt", "points (Hong Kong)", "Money (Hong Kong)", "Two (Hong Kong)", "Jin (Hong Kong)", "Bear (Hong Kong)", "points (Taiwan)", "Money (Taiwan)", "Two (Taiwan)", "Jin (Taiwan)", "Dan (Taiwan)", "ounce", "pound", "thousand pounds" };

        public ChineseScaleService(string portName)
        {
            sendorinfo = new DllClass.SensorInfo(DisplaySensorInfo);
            DllClass.__SetCallBackFunc("SENSORINFO", sendorinfo);
            is1Info = new DllClass.IS1Info(DisplayIS1Info);
            DllClass.__SetCallBackFunc("IS1INFO", is1Info);
            // The bool returned by __Open is not checked, so a port that fails to open shows up
            // only as an absence of callbacks.
            DllClass.__Open(portName, 9600);
        }

        private void OnEventRequestToWeightChanged(ScaleResult scaleResult)
        {
            EventRequestToWeightChanged?.Invoke(scaleResult);
        }

        public void CancelConnection()
        {
            DllClass.__Close();
        }

        public void Reset()
        {
        }

        public void SetZero()
        {
        }

        public void Unsubscribe()
        {
            // Walks a snapshot of the invocation list and removes each handler, leaving the event
            // with no subscribers.
            if (EventRequestToWeightChanged != null)
                foreach (Action<ScaleResult> item in EventRequestToWeightChanged.GetInvocationList())
                {
                    EventRequestToWeightChanged -= item;
                }
        }

        public event Action<ScaleResult> EventRequestToWeightChanged;

        /// <summary>
        /// Only status "S" produces a reading. Sign and fUnit are not applied. The weight string is
        /// parsed with the invariant culture, so "12.345" gives 12.345. A non-numeric string throws
        /// FormatException out of this callback, because there is no catch here.
        /// </summary>
        private void DisplayIS1Info(string status, string sign,
                                        string Weight, string fUnit, int flag)
        {
            if (status == "S")
            {
                OnEventRequestToWeightChanged(new ScaleResult()
                {
                    IsSuccessful = true,
                    Weight = double.Parse(Weight, CultureInfo.InvariantCulture)
                });
            }
        }

        /// <summary>
        /// Called by the native library with the full sensor state. The only work done is the unit
        /// lookup, which throws for an out-of-range UnitChar.
        /// </summary>
        private void DisplaySensorInfo(double NetWeight, double Tare,
                                      double Grossweight, int Mode, int DecimalDigit, int UnitChar,
                                      int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag)
        {
            var s = WeithUnit[UnitChar];
        }
    }

    /// <summary>
    /// P/Invoke declarations for SensorDll.dll. Only __Open states CharSet.Ansi and StdCall
    /// explicitly; the others use the DllImport defaults.
    /// </summary>
    class DllClass
    {
        /// <summary>
        /// The parameter order and types must match the native callback's signature exactly, or the
        /// arguments are misread when the library calls back.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare,
                                        double Grossweight, int Mode, int DecimalDigit, int UnitChar,
                                        int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag);

        public delegate void IS1Info(string status, string sign,
                                        string Weight, string fUnit, int flag);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll",
            CharSet = System.Runtime.InteropServices.CharSet.Ansi,
            EntryPoint = "__Open", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern bool __Open(string CommName, int BaudRate);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Close")]
        public static extern bool __Close();

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__GetWeight")]
        public static extern String __GetWeight();

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__GetWeightEx")]
        public static extern bool __GetWeightEx(ref StringBuilder ret);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Weight")]
        public static extern bool __Weight(String Id);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__udeWeight")]
        public static extern string __udeWeight();

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__SetUnitValue")]
        public static extern bool __SetUnitValue(ushort value, String Id);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Zero")]
        public static extern bool __Zero(String Id);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Tare")]
        public static extern bool __Tare(String Id);

        /// <summary>
        /// The Delegate argument is marshalled as a native function pointer. funcId picks which
        /// callback slot it fills, such as "SENSORINFO".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__SetCallBackFunc")]
        public static extern void __SetCallBackFunc(string funcId, Delegate funcInfo);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__ChangeProtocol")]
        public static extern bool __ChangeProtocol(ushort value);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__EnumUsbDeviceStr")]
        public static extern bool __EnumUsbDeviceStr(ref StringBuilder devs);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__SetCommMode")]
        public static extern bool __SetCommMode(ushort iMode);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__SetUsbDeviceStr")]
        public static extern bool __SetUsbDeviceStr(string sDev);
    }

    /// <summary>
    /// Repeats DllClass's entry points and callback delegate types with the same signatures,
    /// differing only in parameter naming and declaration order.
    /// </summary>
    class SensorDllCall
    {
        public delegate void IS1Info(string status, string sign, string weight, string fUnit, int flag);

        public delegate void SensorInfo(double netWeight, double tare, double grossweight, int mode, int decimalDigit, int unitChar, int oldAd, int filterAd, int zeroAd, int weightAd, int flag);
        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Open", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern bool __Open(string commName, int baudRate);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Close")]
        public static extern bool __Close();

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__GetWeight")]
        public static extern string __GetWeight();

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__GetWeightEx")]
        public static extern bool __GetWeightEx(ref StringBuilder ret);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Weight")]
        public static extern bool __Weight(string id);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__SetUnitValue")]
        public static extern bool __SetUnitValue(ushort value, string Id);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Zero")]
        public static extern bool __Zero(string id);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__Tare")]
        public static extern bool __Tare(string id);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__SetCallBackFunc")]
        public static extern void __SetCallBackFunc(string funcId, Delegate funcInfo);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__ChangeProtocol")]
        public static extern bool __ChangeProtocol(ushort value);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__EnumUsbDeviceStr")]
        public static extern bool __EnumUsbDeviceStr(ref StringBuilder devs);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__SetCommMode")]
        public static extern bool __SetCommMode(ushort iMode);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__SetUsbDeviceStr")]
        public static extern bool __SetUsbDeviceStr(string sDev);

        [System.Runtime.InteropServices.DllImport("SensorDll.dll", EntryPoint = "__udeWeight")]
        public static extern string __udeWeight();
    }
}
