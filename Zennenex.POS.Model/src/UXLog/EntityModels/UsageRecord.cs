/*
 * Holds one usage report: when it was taken, the customer identity, the software and database
 * versions, and the station's hardware and network details. Every field except Date and Id is a
 * free string, so any format or null is accepted.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.UXLog.EntityModels
{
    public class UsageRecord
    {
        /// <summary>
        /// Id is a long, unlike the int keys of the other entities here.
        /// </summary>
        public long Id { get; set; }


        public DateTime Date { get; set; }

        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerTel { get; set; }
        public string CustomerId { get; set; }

        public string SoftwareName { get; set; }
        public string SoftwareVersion { get; set; }
        public string DatabaseVersion { get; set; }
        public string StationHostName { get; set; }

        public string DeviceType { get; set; }
        public string DeviceCPUInfo { get; set; }
        public string DeviceRAMInfo { get; set; }
        public string DeviceHDDInfo { get; set; }
        public string DeviceNetworkMACAddress { get; set; }
        public string DeviceNetworkLocalIPAddress { get; set; }
        public string DeviceNetworkPublicIPAddress { get; set; }

    }
}
