/*
 * Tracks a scale reading with tare bookkeeping and raises change notifications for listeners.
 * Readings arrive through Weight, whose setter checks validity against the tare, re-enables
 * CanAddItem once the net reading has moved away from LastRegisteredWeight, marks the scale online
 * and raises a Weight notification. DoTare and ClearTare adjust the tare, and DisplayWeight is the
 * reading minus the tare. Status changes raise their own notification, except the one made inside
 * Weight's setter.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BriviTia.Business
{
    public class Scale : INotifyPropertyChanged
    {
        /// <summary>
        /// Member names become PropertyChanged property names through ToString, so renaming a
        /// member changes what listeners receive.
        /// </summary>
        public enum NotificationProperties
        {
            Weight,
            Status
        }

        public enum ScaleStatus
        {
            Online, 
            Offline, 
            Error,
            ConnectionFailed, 
            Reseting, 
            SettingZero, 
            CalibrationAwaitingReferenceWeight, 
            CalibrationSucceeded,
            CalibrationFailed
        };
              
        /// <summary>
        /// Minimum net change from LastRegisteredWeight that makes the Weight setter set CanAddItem
        /// back to true.
        /// </summary>
        private const double ScalePrecision = 0.005;        
        private double tare;
        private bool canAddItem;
        private double weight;
        private ScaleStatus status;

        public Scale()
        {
            Status = ScaleStatus.Offline;
            canAddItem = true;
            WeightIsValid = true;
        }

        public double Tare { get { return tare; } set { tare = value; } }
        public bool CanAddItem { get { return canAddItem; } set { canAddItem = value; } }              
        public double LastRegisteredWeight { get; set; }
        public DateTime LastResponseReceiveTime { get; set; } 

        public double Weight 
        { 
            get { return weight; }
            set 
            { 
                // DisplayWeight still uses the previous reading because weight is assigned below.
                // With LastRegisteredWeight 1.000 and a previous net of 1.004, the difference of
                // 0.004 leaves CanAddItem false.
                if (!CanAddItem && Math.Abs(LastRegisteredWeight - DisplayWeight) >= ScalePrecision)
                {
                    CanAddItem = true;
                }

                if (value < tare)
                    WeightIsValid = false;
                else
                    WeightIsValid = true;

                weight = value;
                // Writing the field directly raises no Status notification, only the Weight one
                // below.
                status = ScaleStatus.Online;
                NotifyPropertyChanged(NotificationProperties.Weight.ToString());                
            }
        }

        public ScaleStatus Status
        {
            get { return status; }
            set 
            {
                status = value; 
                NotifyPropertyChanged(NotificationProperties.Status.ToString());                
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public Boolean WeightIsValid { get; set; }

        public double DisplayWeight
        {
            get { return weight - tare; }
        }

        public bool DoTare(double manualTarevalue = 0)
        {
            // A zero manual value falls back to the current reading.
            double toTare = (manualTarevalue != 0) ? manualTarevalue : weight;

            if (toTare != 0) //can't do tare of zero. 
            {
                // The tare is set to toTare only when the reading is zero. When the reading is
                // above the tare, the reading becomes the tare and any manual value is ignored.
                // Example: with weight 2.5 and tare 1.0, the tare becomes 2.5. With weight 0.8 and
                // tare 1.0, the method returns false.
                if (weight == 0) //if weight = 0, then do manualTare (Calibration may be needed). 
                {
                    tare = toTare;
                }
                else if (weight > tare) //weight > tare, then can only tare weight gt tare. 
                {
                    tare = weight;
                }
                else //can't tare weight less than tare.
                {
                    return false;
                }
            }

            return true;
        }

        public bool ClearTare()
        {
            if (Tare > 0)
            {
                double weightCache = 0;
                // For example, with tare 1.2 and weight 3.0, the reading stays 3.0. Setting it
                // through Weight raises the notification.
                if (DisplayWeight > 0)
                {
                    weightCache = weight;
                }
                else
                {
                    weightCache = 0;
                }

                // The tare is cleared first, so the Weight setter checks validity against a tare
                // of zero.
                Tare = 0;
                Weight = weightCache;
            }

            // Returns true whether or not a tare was cleared.
            return true;
        }

        private Boolean isOnline { get; set; }

        public Boolean IsOnline 
        { 
            get 
            { 
                return isOnline; 
            }
            set
            {
                isOnline = value;

                // Assigning through Status raises a Status notification.
                Status = (!isOnline) ? ScaleStatus.Offline : ScaleStatus.Online;
            } 
        }
    }
}
