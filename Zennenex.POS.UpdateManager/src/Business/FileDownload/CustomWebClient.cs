/*
 * A WebClient whose every request gets a 10,000 ms timeout, used for each download attempt.
 */
using System;
using System.Net;

namespace Zennenex.POS.UpdateManager.Business.FileDownload
{
    public class CustomWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            var req = base.GetWebRequest(address);
            req.Timeout = 10000;
            return req;
        }
    }
}
