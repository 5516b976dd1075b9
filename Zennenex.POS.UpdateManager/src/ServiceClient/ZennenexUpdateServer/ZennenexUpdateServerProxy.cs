/*
 * Wraps the update server's HTTP API. CheckForUpdate, LogUpdate and CreateFileUpdateRequest post
 * JSON through a client from createClient and read back a ServiceResult envelope. When Success is
 * false they throw an UpdateManagerException with the server's message and details.
 * UploadCustomFile instead posts multipart form data to an absolute URL built from Consts and
 * returns the stored file's URL. Every call blocks on .Result until the server replies or an error
 * is thrown.
 */
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer
{
    public class ZennenexUpdateServerProxy
    {
        public CheckForUpdateResult CheckForUpdate(CheckForUpdateInput input)
        {
            try
            {
                // Both the request and the read of the reply block. A reply that is not a JSON
                // ServiceResult makes the read throw, and the generic catch below wraps that
                // error.
                var response = createClient().PostAsJsonAsync("api/services/app/AppUpdate/CheckForUpdate", input)
                    .Result.Content.ReadAsAsync<ServiceResult<CheckForUpdateResult>>()
                    .Result;
                if (!response.Success)
                {
                    throw new UpdateManagerException(response.Error.Message, response.Error.Details);
                }
                CheckForUpdateResult result = response.Result;
                // The server can omit this list, so it is replaced with an empty one and callers
                // can enumerate it without a null check.
                if (result.RequiredCustomFiles == null)
                {
                    result.RequiredCustomFiles = new List<CustomFileInfo>();
                }
                return result;
            }
            catch (UpdateManagerException ex)
            {
                // Rethrown here so the catch-all below does not wrap an already descriptive error
                // in its generic message.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new UpdateManagerException("امکان بررسی نسخه جدید وجود ندارد.", "خطایی در هنگام بررسی نسخه جدید پیش آمده است.", ex);
            }

        }
        public void LogUpdate(LogUpdateInput input)
        {
            try
            {
                // Only Success and Error are read from this reply.
                var response = createClient().PostAsJsonAsync("api/services/app/AppUpdate/CreateUpdateLog", input)
                    .Result.Content.ReadAsAsync<ServiceResult<CheckForUpdateResult>>()
                    .Result;
                if (!response.Success)
                {
                    throw new UpdateManagerException(response.Error.Message, response.Error.Details);
                }
            }
            catch (Exception ex)
            {
                // Here network and parsing errors propagate as they are, not wrapped in an
                // UpdateManagerException as in CheckForUpdate.
                throw ex;
            }
        }
        public string UploadCustomFile(UploadCustomFileInput input)
        {
            string address = string.Format(Consts.UploadCustomFileUrlTemplate, input.CustomerId, input.CurrentVersion);
            // Uses its own HttpClient with an absolute address rather than createClient, and
            // disposes it together with the form data.
            using (HttpClient httpClient = new HttpClient())
            {
                using (MultipartFormDataContent formData = new MultipartFormDataContent())
                {
                    HttpContent content = new ByteArrayContent(input.FileContents);
                    formData.Add(content, input.FileName, input.FileName);
                    HttpResponseMessage response = null;
                    try
                    {
                        // A transport failure is wrapped here; a reply with a non-success status
                        // is rejected just below.
                        response = httpClient.PostAsync(address, formData).Result;
                    }
                    catch (Exception ex)
                    {
                        throw new UpdateManagerException("خطایی در هنگام ارسال فایل اتفاق افتاده است.", "خطایی در هنگام ارسال فایل اتفاق افتاده است.", ex);
                    }
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new UpdateManagerException("خطایی در هنگام ارسال فایل اتفاق افتاده است.", "خطایی در هنگام ارسال فایل اتفاق افتاده است.");
                    }
                    var httpResponseResult = response.Content.ReadAsAsync<ServiceResult<UploadCustomFileResult>>().Result;
                    // Example: customer id 42 and a returned name a.rpt give
                    // OfflineCustomerFiles/42/a.rpt under the server base address.
                    return string.Format(Consts.UploadedCustomFileUrl, input.CustomerId, httpResponseResult.Result.FileName);
                }
            }
        }
        public void CreateFileUpdateRequest(CreateFileUpdateRequestInput input)
        {
            try
            {
                // Same envelope handling as CheckForUpdate, with the result typed as object
                // because only Success and Error matter.
                var response = createClient().PostAsJsonAsync("api/services/app/AppUpdate/CreateFileUpdateRequest", input)
                    .Result.Content.ReadAsAsync<ServiceResult<object>>()
                    .Result;
                if (!response.Success)
                {
                    throw new UpdateManagerException(response.Error.Message, response.Error.Details);
                }
            }
            catch (UpdateManagerException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new UpdateManagerException("امکان بررسی نسخه جدید وجود ندارد.", "خطایی در هنگام بررسی نسخه جدید پیش آمده است.", ex);
            }
        }
        /// <summary>
        /// Builds a new client for each call. It resolves the relative service paths above against
        /// Consts.UpdateServerBaseAddress and asks for JSON replies.
        /// </summary>
        protected HttpClient createClient()
        {
            var client = new HttpClient();
            client.BaseAddress = new Uri(Consts.UpdateServerBaseAddress);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            return client;
        }
    }
}
