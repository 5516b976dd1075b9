/*
 * Builds delivery missions from invoices and posts them as JSON to a mission API. CreateMission
 * maps each invoice's member and the courier details into a Missions item and wraps the list in
 * MissionObject. It serializes the result with Json.NET and hands it to doApiCreateMission, which
 * sends it with the API key header and returns the response body. The constructor fills in a
 * default address and key, which the public properties can replace before a call.
 */
using Newtonsoft.Json;
using Zennenex.POS.Model.Sales.EntityModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Zennenex.Infrastructure.Helpers
{
    public class LogiicoApiHelper
    {
        #region constractor

        public LogiicoApiHelper()
        {
            _createMissionAddress = "https://logiico.ir/api/Mission/UpdateMissions";
            _changeMissionAddress = "";
            _apiKey = "YOUR_API_KEY";
        }

        #endregion constractor
        private string _createMissionAddress;
        public string CreateMissionAddress
        {
            get { return _createMissionAddress; }
            set { _createMissionAddress = value; }
        }
        private string _changeMissionAddress;
        public string ChangeMissionAddress
        {
            get { return _changeMissionAddress; }
            set { _changeMissionAddress = value; }
        }
        private string _apiKey;
        public string ApiKey
        {
            get { return _apiKey; }
            set { _apiKey = value; }
        }

        /// <summary>
        /// Creates one mission per invoice, in list order; an empty list posts an object whose
        /// Missions array is empty. Title, description, latitude and longitude are sent empty, and
        /// the driver's last name is sent as a dash.
        /// </summary>
        public string CreateMission(List<Facture> factures, string couriorName, string couriorTel, int couriorId)
        {
            List<Missions> missions = new List<Missions>();
            foreach (var facture in factures)
            {
                // The address falls back from the member's own address to the first saved address,
                // then to a fixed notice text. The phone falls back from mobile to landline to the
                // first saved phone, and can end up null. OrderCode is the invoice id and
                // SubscribtionCode the member id, both as text.
                missions.Add(new Missions()
                {
                    Title = "",
                    Description = "",
                    Name = facture.Member.Name,
                    Address = facture.Member.Address ?? (facture.Member.MemberAddresses.FirstOrDefault()?.Address ?? "مشتری فاقد آدرس ثبت شده است"),
                    Lat = "",
                    Lng = "",
                    Phone = facture.Member.Mobile ?? facture.Member.Tell ?? facture.Member.MemberPhones.FirstOrDefault()?.Phone,
                    OrderCode = facture.Id.ToString(),
                    EntryDate = DateTime.Now,
                    SubscribtionCode = (facture.Member.Id.ToString() ?? facture.MemberId.ToString()),
                    DriverId = couriorId,
                    DriverFirstname = couriorName,
                    DriverLastname = "-",
                    DriverPhonenumber = couriorTel,
                });
            }
            // Json.NET writes property names as declared, so the body is an object with a Missions
            // array whose items use the Missions property names.
            var jsonData = JsonConvert.SerializeObject(new MissionObject() { Missions = missions });
            return doApiCreateMission(CreateMissionAddress, "POST", "application/json", jsonData);
        }
        /// <summary>
        /// Returns the response body; a failed response is written to the console and rethrown to
        /// the caller.
        /// </summary>
        private string doApiCreateMission(string apiAddress, string method, string contentType, string content)
        {
            string output = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(apiAddress);
            req.Method = method;
            req.ContentType = contentType;
            // The key is sent in an Api_Key header, not in the body.
            req.Headers.Add("Api_Key", ApiKey);
            // The body is written before the try block, so a connection or write failure here
            // propagates to the caller without the console message.
            StreamWriter streamWriter = new StreamWriter(req.GetRequestStream(), Encoding.UTF8);
            streamWriter.Write(content);
            streamWriter.Close();
            try
            {
                // A non-success status code makes GetResponse throw a WebException, which is
                // handled in the catch.
                var httpresponse = (HttpWebResponse)req.GetResponse();
                StreamReader streamReader = new StreamReader(httpresponse.GetResponseStream());
                output = streamReader.ReadToEnd();
                streamReader.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("-----------------");
                Console.WriteLine(ex.Message);
                throw;
            }
            return output;
        }

    }
    /// <summary>
    /// Defines the shape of one mission as it is sent in the request body; CreateMission sets
    /// EntryDate from the local clock.
    /// </summary>
    public class Missions
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Lat { get; set; }
        public string Lng { get; set; }
        public string Phone { get; set; }
        public string OrderCode { get; set; }
        public DateTime EntryDate { get; set; }
        public string SubscribtionCode { get; set; }
        public int? DriverId { get; set; }
        public string DriverFirstname { get; set; }
        public string DriverLastname { get; set; }
        public string DriverPhonenumber { get; set; }
    }

    /// <summary>
    /// This wrapper gives the JSON body its top-level Missions property.
    /// </summary>
    public class MissionObject
    {
        public List<Missions> Missions { get; set; }
    }
}
