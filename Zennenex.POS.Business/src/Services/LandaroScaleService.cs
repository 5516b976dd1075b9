/*
 * Builds a table from status names to Persian messages and creates the BriviTia manager on the
 * given port at 115200 baud, 8 data bits, no parity and one stop bit. It then listens for
 * PropertyChanged on the current scale. A weight change runs UpdateStatus and then UpdateWeight,
 * while a status change runs UpdateStatus alone. Both methods change the one shared scaleResult
 * and raise it, so subscribers receive the same object each time. Reset, SetZero and
 * CancelConnection pass through to the manager.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.Scale;
using System.ComponentModel;
using BriviTia;

namespace Zennenex.POS.Business.Services
{
    /// <summary>
    /// Adapts the BriviTia manager to IScaleService, pushing a ScaleResult to subscribers
    /// whenever the scale's weight or status changes.
    /// </summary>
    public class LandaroScaleService : IScaleService
    {
        /// <summary>
        /// These delegates wrap UpdateWeight and UpdateStatus and are invoked synchronously, on
        /// whatever thread raised PropertyChanged.
        /// </summary>
        private UpdateWightDelegate WeightDelegate;
        private UpdateStatusDelegate StatusDelegate;
        LandaroScaleManager scaleManager;
        Model.Scale.ScaleResult scaleResult;
        /// <summary>
        /// Keys are enum member names taken from ToString. A status missing from this table makes
        /// the lookups in UpdateWeight and UpdateStatus throw KeyNotFoundException.
        /// </summary>
        Dictionary<string, string> dicStatus;

        public LandaroScaleService(string portName)
        {
            dicStatus = new Dictionary<string, string>();
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.Online.ToString(), "ترازو متصل است");
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.Offline.ToString(), "ارتباط با ترازو قطع است");
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.Error.ToString(), "خطا در تشخیص وزن ترازو");
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.ConnectionFailed.ToString(), "ارتباط اولیه برقرار نشد");
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.Reseting.ToString(), "در حال ریست شدن");
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.SettingZero.ToString(), "در حال صفر کردن");
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.CalibrationAwaitingReferenceWeight.ToString(), "در حال کالیبره کردن");
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.CalibrationSucceeded.ToString(), "کالیبراسون با موفقیت انجام شد");
            dicStatus.Add(BriviTia.Business.Scale.ScaleStatus.CalibrationFailed.ToString(), "کالیبراسون با خطا انجام شد");
            WeightDelegate = new UpdateWightDelegate(UpdateWeight);
            StatusDelegate = new UpdateStatusDelegate(UpdateStatus);
            scaleManager = new BriviTia.LandaroScaleManager(portName, true, 250, System.IO.Ports.StopBits.One, System.IO.Ports.Parity.None, 115200, 8);
            // This single instance is reused for every notification, so a subscriber that keeps it
            // sees it change later.
            scaleResult = new Model.Scale.ScaleResult();
            scaleManager.CurrentScale.PropertyChanged += new PropertyChangedEventHandler(CurrentScale_PropertyChanged);
        }

        void CurrentScale_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PropertyName is compared with the enum member names, so the strings must match
            // exactly.
            if (e.PropertyName == BriviTia.Business.Scale.NotificationProperties.Weight.ToString())
            {
                // A weight change raises the event twice. The first call carries the updated
                // status with the previous weight, and the second call carries the new weight.
                StatusDelegate();
                WeightDelegate();
            }
            else if (e.PropertyName == BriviTia.Business.Scale.NotificationProperties.Status.ToString())
            {
                StatusDelegate();
            }
        }

        void UpdateWeight()
        {
            scaleResult.Weight = scaleManager.CurrentScale.Weight;
            scaleResult.Message = dicStatus[scaleManager.CurrentScale.Status.ToString()];
            // IsSuccessful is true only for the Online status; every other status reports failure.
            if (scaleManager.CurrentScale.Status.ToString() == BriviTia.Business.Scale.ScaleStatus.Online.ToString())
            {
                scaleResult.IsSuccessful = true;
            }
            else
            {
                scaleResult.IsSuccessful = false;
            }
            OnEventRequestToWeightChanged(scaleResult);
        }

        void UpdateStatus()
        {
            // This applies the same rule as UpdateWeight, true only when Online, but leaves Weight
            // unchanged.
            if (scaleManager.CurrentScale.Status.ToString() == BriviTia.Business.Scale.ScaleStatus.Online.ToString())
            {
                scaleResult.IsSuccessful = true;
            }
            else
            {
                scaleResult.IsSuccessful = false;
            }
            scaleResult.Message = dicStatus[scaleManager.CurrentScale.Status.ToString()];
            OnEventRequestToWeightChanged(scaleResult);
        }

        public void CancelConnection()
        {
            if (scaleManager != null)
            {
                scaleManager.CloseListner();
            }
        }

        /// <summary>
        /// Removes every current subscriber, using a snapshot of the invocation list.
        /// </summary>
        public void Unsubscribe()
        {
            if (EventRequestToWeightChanged != null)
                foreach (Action<Model.Scale.ScaleResult> item in EventRequestToWeightChanged.GetInvocationList())
                {
                    EventRequestToWeightChanged -= item;
                }
        }

        public void Reset()
        {
            if (scaleManager != null)
            {
                scaleManager.Reset();
            }
        }

        public void SetZero()
        {
            if (scaleManager != null)
            {
                scaleManager.SetZero();
            }
        }

        public event Action<Model.Scale.ScaleResult> EventRequestToWeightChanged;

        private void OnEventRequestToWeightChanged(Model.Scale.ScaleResult scaleResult)
        {
            EventRequestToWeightChanged?.Invoke(scaleResult);
        }

        private delegate void UpdateWightDelegate();
        private delegate void UpdateStatusDelegate();
    }
}
