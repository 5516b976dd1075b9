/*
 * Connects the POS to an online ordering platform by posting signed HTTP form requests. Each
 * outgoing call first gets a new field collection from GenerateSign, holding a signature,
 * timestamp and branch id, plus the platform base URL from the first configured service record.
 * The caller adds its own fields and sends them with GetContent, or with Upload for image files.
 * Order actions send a one-item JSON list that pairs an order id with a status code to
 * setOrderIDList. UpdateMenu builds the menu for one interface from the database, posts it, then
 * sends each ware's image or a request to remove its picture. The empty action methods return at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using Zennenex.POS.Online.Core;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.SettingController.Business;

namespace Zennenex.POS.Online.Lorviro.Services
{
    internal class ElefoodClient : IOnlineClient
    {

        public event EventHandler<EventArgs> ConnectionStatusChanged;
        public event EventHandler<OnlineOrderEventArgs> NewOrderAccepted;
        public event EventHandler<OnlineOrderEventArgs> NewOrderReceived;
        public event EventHandler<MessageReceivedEventArgs> NewMessageReceived;

        public void AcceptOrder(int onlineOrderId, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService)
        {
            // Status 1 is sent for the given onlineOrderId; region, prices and times do not go
            // into the request.
            var ordrListStatus = new List<OrdrListStatus>
            {
                new OrdrListStatus
                {
                    ZennenexOrderID=onlineOrderId,
                    Status=(int)OrderStatus.WaitToBeCheckedByResaturant
                }
            };
            SignModel sign = GenerateSign(onlineService);

            // With no service record configured, the accept is dropped and the caller gets no
            // error.
            if (sign == null)
                return;

            // JavaScriptSerializer writes the list as a JSON array such as
            // [{"ZennenexOrderID":42,"Status":1}], which is sent as a single form field.
            sign.dataList.Add("ordrListStatus", new JavaScriptSerializer().Serialize(ordrListStatus));

            // The response body is not inspected; an HTTP error status surfaces as a WebException
            // from GetResponse inside GetContent.
            var result = GetContent(sign.Url + "/OnlineRestuarant/setOrderIDList", dataList: sign.dataList);
        }
        public List<OnlineCauseOfReject> GetCausesOfReject(int onlineOrderId, OnlineService onlineService)
        {
            // No causes are fetched from the platform; callers always get a new empty list.
            return new List<OnlineCauseOfReject>();
        }
        public bool IsConnected(int interfaceId, OnlineService onlineService)
        {
            // Always true; no connection check is made.
            return true;
        }
        public void OrderIsReady(int factureId, OnlineService onlineService)
        {
            // The request carries the online order Id, so the POS facture id is first mapped to
            // its online order; an unknown facture sends nothing.
            var onlineOrder = onlineService.OnlineOrders.Find(o => o.FactureId == factureId);

            if (onlineOrder == null)
                return;

            var ordrListStatus = new List<OrdrListStatus>
            {
                new OrdrListStatus
                {
                    ZennenexOrderID=onlineOrder.Id,
                    Status=(int)OrderStatus.Ready
                }
            };
            SignModel sign = GenerateSign(onlineService);

            if (sign == null)
                return;

            sign.dataList.Add("ordrListStatus", new JavaScriptSerializer().Serialize(ordrListStatus));

            var result = GetContent(sign.Url + "/OnlineRestuarant/setOrderIDList", dataList: sign.dataList);
        }

        public void PickOrder(int onlineOrderId, OnlineService onlineService)
        {
        }
        public void RejectOrder(int onlineOrderId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            // Rejecting before acceptance sends status 2; the cause id and the comment are not
            // sent.
            var ordrListStatus = new List<OrdrListStatus>
            {
                new OrdrListStatus
                {
                    ZennenexOrderID=onlineOrderId,
                    Status=(int)OrderStatus.ConfirmedRejection
                }
            };
            SignModel sign = GenerateSign(onlineService);

            if (sign == null)
                return;

            sign.dataList.Add("ordrListStatus", new JavaScriptSerializer().Serialize(ordrListStatus));

            var result = GetContent(sign.Url + "/OnlineRestuarant/setOrderIDList", dataList: sign.dataList);
        }
        public void StartConnection(OnlineService onlineService)
        {
        }
        public void ContactUs(int interfaceId, OnlineService onlineService)
        {
        }
        public void RejectAcceptedOrder(int factureId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            // Sends the same status 2 as RejectOrder, but starts from a facture id, which is
            // mapped to its online order first.
            var onlineOrder = onlineService.OnlineOrders.Find(o => o.FactureId == factureId);

            if (onlineOrder == null)
                return;

            var ordrListStatus = new List<OrdrListStatus>
            {
                new OrdrListStatus
                {
                    ZennenexOrderID=onlineOrder.Id,
                    Status=(int)OrderStatus.ConfirmedRejection
                }
            };

            SignModel sign = GenerateSign(onlineService);

            if (sign == null)
                return;

            sign.dataList.Add("ordrListStatus", new JavaScriptSerializer().Serialize(ordrListStatus));

            var result = GetContent(sign.Url + "/OnlineRestuarant/setOrderIDList", dataList: sign.dataList);
        }
        public void ActivateWare(int wareId, OnlineService onlineService)
        {
        }
        public void DeactivateWare(int wareId, OnlineService onlineService)
        {
        }
        public void UpdateMenu(int interfaceId, OnlineService onlineService)
        {
            // Builds the category tree for this interface from the database before anything is
            // sent.
            ResultDtoStoreMenu menu = GetMenu(interfaceId, onlineService);

            if (menu == null)
                throw new Exception("هیچ منویی تعریف نشده است");

            string serializedMenu = new JavaScriptSerializer().Serialize(menu);

            // One signature serves the menu post and every image request below, because all of
            // them reuse the same field collection.
            SignModel sign = GenerateSign(onlineService);
            if (sign == null)
                throw new Exception("رابررسی نمایید url - key خطا هنگام بروزرسانی منو لطفا");

            sign.dataList.Add("menuData", serializedMenu);

            // The reply text must parse as a boolean: "True" passes, "False" throws the error
            // below, and any other text makes Convert.ToBoolean throw FormatException.
            if (!Convert.ToBoolean(this.GetContent(sign.Url + "/OnlineRestuarant/UpdateMenu", dataList: sign.dataList)))
                throw new Exception("رابررسی نمایید url - key خطا هنگام بروزرسانی منو لطفا");

            // Removed so the serialized menu is not sent again as a form field with every image
            // request.
            sign.dataList.Remove("menuData");


            try
            {

                foreach (var category in menu.Categories)
                {
                    foreach (var ware in category.Wares)
                    {
                        // Null when the ware has no image id, a non-numeric id or no stored
                        // content; in that case the platform is asked to remove the ware's picture
                        // instead.
                        Stream imageStream = GetImage(ware.ImageId, onlineService);
                        // NameValueCollection.Add appends to an existing key, so the id is removed
                        // after each ware; without that, the second ware would send "id1,id2".
                        sign.dataList.Add("zennenexWareID", ware.Id.ToString());
                        if (imageStream != null)
                        {

                            // The returned stream is not used, and a non-success status yields
                            // null without an error.
                            this.Upload(sign.Url + "/OnlineRestuarant/UploadWareImage", sign.dataList, imageStream, null);
                        }
                        else
                        {
                            var content = GetContent(sign.Url + "/OnlineRestuarant/RemoveWarePicture", dataList: sign.dataList);
                        }
                        sign.dataList.Remove("zennenexWareID");

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the image loop is rethrown with a prefix and only the inner
                // message text, so the original exception's stack trace is not kept.
                throw new Exception("خطایی هنگام آپلود تصاویر به وجود آمده است" + ex.Message);
            }
        }


        private ResultDtoStoreMenu GetMenu(int onlineId, OnlineService onlineService)
        {
            // Categories are loaded eagerly with their menu rows, ware category descriptions and
            // ware images, then materialized. The per-interface filter and the DTO conversion run
            // in memory: each category is copied with only this interface's menu rows, and
            // categories left with none are dropped.
            var categories = onlineService.OnlineCategories.GetAll()
                    .Include(c => c.OnlineMenus)
                        .Include(c => c.OnlineMenus.Select(m => m.WARE.WARE_CATEGORY.WARE_CATEGORY_DESCRIPTION))
                        .Include(c => c.OnlineMenus.Select(m => m.WARE.WARE_IMAGES))
                    .ToList()
                    .Select(p => new OnlineCategory
                    {
                        Id = p.Id,
                        IMAGE = p.IMAGE,
                        Name = p.Name,
                        ImageId = p.ImageId,
                        OnlineMenus = p.OnlineMenus.Where(q => q.OnlineInterfaceId == onlineId).ToList()
                    })
                    .ToList()
                    .Where(c => c.OnlineMenus.Count > 0)
                    .ToList()
                    .Select(ConvertOnlineCategoryToDto);

            var categoryList = categories as IList<OnlineCategoryDto> ?? categories.ToList();

            return new ResultDtoStoreMenu
            {
                Categories = categoryList.ToList(),
                Extras = null
            };

        }

        private OnlineCategoryDto ConvertOnlineCategoryToDto(OnlineCategory category)
        {
            // ImageId comes from the ware image with the lowest display order, or is null if there
            // is none. Price is the menu row's own price, else the ware's price, else 0, and the
            // same value feeds both discount helpers. WareExtras lists the description ids of the
            // ware's category, and Description repeats the ingredients text.
            return new OnlineCategoryDto
            {
                Name = category.Name,
                Id = category.Id,
                ImageId = category.ImageId?.ToString(),
                Wares = category.OnlineMenus
                    .Select(menuRow => new { menuRow, image = menuRow.WARE.WARE_IMAGES.OrderBy(w => w.WARE_IMAGE_DISPLAY_ORDER_IN).FirstOrDefault() })
                    .Select(c => new WareDto
                    {
                        Id = c.menuRow.WareId,
                        Name = c.menuRow.WARE.WARE_NAME_VC,
                        Price = c.menuRow.Price ?? c.menuRow.WARE.WARE_PRICE_IN ?? 0,
                        Ingredients = c.menuRow.WARE.WARE_INGREDIENTS_VC,
                        Nutrition = c.menuRow.WARE.WARE_NUTRITION_FACTS_VC,
                        ImageId = c.image?.IMAGE_ID.ToString(),
                        DiscountPercent = CalculateDiscountPercent(c.menuRow.Discount, c.menuRow.Price ?? c.menuRow.WARE.WARE_PRICE_IN ?? 0),
                        DiscountPrice = CalculateDiscountPrice(c.menuRow.Discount, c.menuRow.Price ?? c.menuRow.WARE.WARE_PRICE_IN ?? 0),
                        DayOfWeek = c.menuRow.DayOfWeek,
                        TaxPercent = CalculateTaxPercent(c.menuRow),
                        Description=c.menuRow.WARE.WARE_INGREDIENTS_VC,
                        WareExtras= c.menuRow.WARE.WARE_CATEGORY.WARE_CATEGORY_DESCRIPTION.Select(r=>r.DESCRIPTION_ID)

                    })
                    .ToList()
            };
        }

        private int CalculateTaxPercent(OnlineMenu menuRow)
        {
            // Tax is 0 when tax is disabled globally or the ware opts out of facture tax;
            // otherwise every ware gets the single global TaxPercent.
            if (!SettingController.Business.Services.CurrentSettings.IsTaxEnabled)
                return 0;
            // Reached only when tax is enabled; a menu row without its ware aborts the whole menu
            // build.
            if (menuRow.WARE == null)
                throw new Exception($"Ware of menu row with Id:{menuRow.Id} is NULL");
            if (menuRow.WARE.UseFactureTax == false)
                return 0;

            return SettingController.Business.Services.CurrentSettings.TaxPercent;
        }
        private int CalculateDiscountPercent(int? discount, int? price)
        {
            if (discount == null || price == null)
                return 0;

            // A discount up to 100 is read as a percent and one above 100 as an amount off the
            // price. For example, discount 20 gives 20, and discount 5000 on price 50000 gives
            // floor(5000/50000*100) = 10.
            if (discount <= 100)
                return (int)discount;
            else
                return (int)Math.Floor(((double)discount / (double)price) * 100);


        }
        private int CalculateDiscountPrice(int? discount, int? price)
        {
            if (discount == null || price == null)
                return 0;


            // Mirrors CalculateDiscountPercent: above 100 the discount is already an amount and is
            // returned unchanged; up to 100 it is a percent of price, so 20 on 50000 gives
            // floor(0.2*50000) = 10000.
            if (discount > 100)
                return (int)discount;
            else
                return (int)Math.Floor((decimal)((discount / 100.0) * (double)price));
        }
        private Stream Upload(string actionUrl, NameValueCollection dataList, Stream paramFileStream, byte[] paramFileBytes)
        {

            HttpContent fileStreamContent = new StreamContent(paramFileStream);

            using (var client = new HttpClient())
            using (var formData = new MultipartFormDataContent())
            {
                // The file goes as a part named file1 with file name file1, and each data field
                // follows as its own part, named and file-named after its key.
                formData.Add(fileStreamContent, "file1", "file1");
                foreach (var key in dataList)
                {
                    // The indexer joins multiple values of one key with commas.
                    HttpContent stringContent = new StringContent(dataList[key.ToString()]);
                    formData.Add(stringContent, key.ToString(), key.ToString());
                }
                // Blocks on the async call with .Result, so failures arrive wrapped in an
                // AggregateException.
                var response = client.PostAsync(actionUrl, formData).Result;
                if (!response.IsSuccessStatusCode)
                {
                    // A non-success status returns null instead of throwing.
                    return null;
                }
                return response.Content.ReadAsStreamAsync().Result;
            }
        }

        private Stream GetImage(string imageId, OnlineService onlineService)
        {
            int imageIdInt = 0;
            // Image ids arrive as strings from the DTO; a value that is not an int means no image.
            if (!int.TryParse(imageId, out imageIdInt))
                return null;

            var image = onlineService.Images.Get(imageIdInt, false);

            byte[] photoContent = image?.IMAGES_CONTENT_VB;
            string fileExtention = image?.IMAGES_TYPE_VC;

            // Null when there is no image row or no content; otherwise the stored bytes are
            // wrapped in a memory stream.
            return photoContent != null ? new MemoryStream(photoContent) : null;
        }

        private SignModel GenerateSign(OnlineService onlineService)
        {
            //Get Haftsetare Config
            var service = onlineService.OnlineServiceHaftsetare.GetAll().FirstOrDefault();
            if (service != null)
            {
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                // The private key is stored in the service record as RSA XML.
                rsa.FromXmlString(service.PrivateKey);

                // Local time in a fixed format; the same text is both signed and sent as the
                // timeStamp field.
                var timeStamp = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                // The signed text is a fixed prefix, the service id, the timestamp, the literal
                // #security# and the timestamp again; only its signature is sent, not the text
                // itself.
                string strForSign = "<SIGN_SALT_PLACEHOLDER>" + service.id + timeStamp + "#security#" + timeStamp;

                // SignData with an OID hashes the bytes with SHA-512 and signs them with PKCS#1
                // v1.5 padding; the result is Base64-encoded for the form.
                string haftsetareSign = Convert.ToBase64String(
                              rsa.SignData(Encoding.UTF8.GetBytes(strForSign), CryptoConfig.MapNameToOID("SHA512")));

                // Each call creates a new collection, so fields one caller adds never appear in
                // other requests.
                var dataList = new NameValueCollection();
                dataList.Add("sign", haftsetareSign);
                dataList.Add("timeStamp", timeStamp);
                // The same id that goes into the signed text is sent as branchid.
                dataList.Add("branchid", service.id.ToString());

                return new SignModel
                {
                    dataList = dataList,
                    Url = service.Url
                };
            }

            // Null tells callers that no service record exists; the order actions then return
            // quietly, while UpdateMenu throws.
            return null;
        }
        private string GetContent(string url, CookieContainer cookieContainer = null, NameValueCollection dataList = null)
        {

            StringBuilder paramz = new StringBuilder();
            foreach (var key in dataList)
            {
                // Each pair becomes key=value& with a percent-encoded value, for example branchid
                // 7 gives branchid=7&.
                paramz.AppendFormat("{0}={1}&", key, Uri.EscapeDataString(dataList[key.ToString()].ToString()));
            }

            // Drops the trailing &; this needs at least one field, and every signed collection has
            // three.
            paramz.Remove(paramz.Length - 1, 1);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);


            request.Method = "POST";
            var stream = request.GetRequestStream();
            var buffer = Encoding.UTF8.GetBytes(paramz.ToString());

            request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
            stream.Write(buffer, 0, buffer.Length);
            stream.Close();

            // GetResponse throws WebException on HTTP error statuses, so only successful bodies
            // are returned as text.
            using (StreamReader sr = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream()))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Holds the signed base fields and the platform base URL that request paths are appended
        /// to.
        /// </summary>
        class SignModel
        {
            public NameValueCollection dataList { get; set; }
            public string Url { get; set; }
        }
        /// <summary>
        /// Its property names become the JSON keys of each status item.
        /// </summary>
        class OrdrListStatus
        {
            public int ZennenexOrderID { get; set; }
            public int Status { get; set; }
        }
        class ResultDto
        {
            public byte ResultType { get; set; }
            public string Message { get; set; }
        }
        /// <summary>
        /// Serialized whole as the menuData field; GetMenu always sets Extras to null and leaves
        /// ResultType and Message at their defaults.
        /// </summary>
        class ResultDtoStoreMenu : ResultDto
        {
            public List<OnlineCategoryDto> Categories { get; set; }
            public List<ExtraDto> Extras { get; set; }
        }
        class OnlineCategoryDto
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string ImageId { get; set; }
            public IEnumerable<WareDto> Wares { get; set; }
        }
        class WareDto
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public string Ingredients { get; set; }
            public string Nutrition { get; set; }
            public int Price { get; set; }
            public string ImageId { get; set; }
            public byte DayOfWeek { get; set; }
            public int DiscountPercent { get; set; }
            public int DiscountPrice { get; set; }
            public int TaxPercent { get; set; }
            public IEnumerable<int> WareExtras { get; set; }
        }
        /// <summary>
        /// Order states sent to the platform; the tree holds no list of its codes, so they are
        /// numbered in the order an order passes through them.
        /// </summary>
        enum OrderStatus
        {
            WaitToBeCheckedByResaturant = 1,
            ConfirmedRejection = 2,
            Ready = 3
        }
        class ExtraDto
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public int Price { get; set; }
        }
    }
}
