namespace Zennenex.POS.Online.Lorviro.Services
{
    /// <summary>
    /// One menu row as the online store takes it: ware, category, price, status and serving
    /// days and hours.
    /// </summary>
    class ZennenexOnlineStoreMenuViewModel
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int WareId { get; set; }
        public string WareName { get; set; }
        public int Price { get; set; }
        public int TaxPercent { get; set; }
        public int Discount { get; set; }
        public string Description { get; set; }
        public byte Status { get; set; }
        public bool? Mon { get; set; }
        public bool? Tue { get; set; }
        public bool? Wed { get; set; }
        public bool? Thu { get; set; }
        public bool? Fri { get; set; }
        public bool? Sat { get; set; }
        public bool? Sun { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
    }
}
