/*
 * Connects to a serial scale through PosScaleDevice at 9600 baud and passes each weight reading to
 * subscribers of EventRequestToWeightChanged as a successful ScaleResult. The constructor opens
 * the connection first and then attaches the device handlers. Any exception there is swallowed, so
 * a failed start reports nothing and simply produces no readings. Only the weight handler does any
 * work. CancelConnection disconnects the device, while Reset and SetZero do nothing for this
 * device.
 */
using Zennenex.POS.Business.Interfaces;
using SadrPosScale;
using Zennenex.POS.Model.Scale;
using System;

namespace Zennenex.POS.Business.Services
{
    public class BayamaxService : IScaleService
    {
        /// <summary>
        /// Null if the device constructor threw. If ConnectToScale threw, the object is set but no
        /// handlers are attached.
        /// </summary>
        private PosScaleDevice PosScale;


        public BayamaxService(string portName)
        {
            try
            {
                PosScale = new PosScaleDevice(portName, 9600);
                PosScale.ConnectToScale();
                PosScale.DeviceConnected += new System.EventHandler(MainForm_DeviceConnected);
                PosScale.DeviceDisconnected += new System.EventHandler(MainForm_DeviceDisconnect);
                PosScale.ResultEvent += new System.EventHandler<SadrPosScale.ResultEventArgs>(MainForm_ResultEvent);
                PosScale.WeightEvent += new System.EventHandler<SadrPosScale.WeightEventArgs>(MainForm_WeightEvent);
                PosScale.SendCommandConfirm += new System.EventHandler(MainForm_SendCommandConfirm);
            }
            catch (Exception)
            { }
        }

        private void MainForm_SendCommandConfirm(object sender, EventArgs e)
        {
        }

        private void MainForm_WeightEvent(object sender, SadrPosScale.WeightEventArgs e)
        {
            try
            {
                // The device weight may use '/' as its decimal mark, so it is changed to '.' and
                // parsed with the invariant culture. For example, "1/250" becomes 1.25. A string
                // that still fails to parse is caught below, and that reading is dropped.
                double value = double.Parse(e.Weight.Replace('/', '.'), System.Globalization.CultureInfo.InvariantCulture);
                OnEventRequestToWeightChanged(
                new Model.Scale.ScaleResult()
                {
                    IsSuccessful = true,
                    Weight = value,
                });
            }
            catch (Exception)
            { }
        }

        private void MainForm_ResultEvent(object sender, SadrPosScale.ResultEventArgs e)
        {
        }

        private void MainForm_DeviceDisconnect(object sender, EventArgs e)
        {
        }

        private void MainForm_DeviceConnected(object sender, EventArgs e)
        {
        }

        public void CancelConnection()
        {
            try
            {
                // The null check covers a constructor that failed before PosScale was assigned.
                if (PosScale != null)
                    PosScale.DisconnectFromScale();
            }
            catch (Exception)
            { }
        }

        public void Reset()
        {
        }

        public void SetZero()
        {
        }

        public void Unsubscribe()
        {
            // GetInvocationList returns a snapshot, so removing handlers while looping over it is
            // allowed. At the end, no subscriber is left on the event.
            if (EventRequestToWeightChanged != null)
                foreach (Action<Model.Scale.ScaleResult> item in EventRequestToWeightChanged.GetInvocationList())
                {
                    EventRequestToWeightChanged -= item;
                }
        }

        public event Action<Model.Scale.ScaleResult> EventRequestToWeightChanged;

        private void OnEventRequestToWeightChanged(Model.Scale.ScaleResult scaleResult)
        {
            // The null-conditional invoke makes a reading with no subscribers a no-op.
            EventRequestToWeightChanged?.Invoke(scaleResult);
        }
    }
}
