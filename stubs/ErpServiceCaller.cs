// Replacement of outside code: Norrovia.DataIntegration.Integration.ERPIntegration.ErpServiceCaller,
// with the one member that the connector test tool calls.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Norrovia.DataIntegration.Integration.ERPIntegration
{
    public static class ErpServiceCaller
    {
        /// <summary>
        /// Posts the request to the web service with the security key in the SecurityKey header and
        /// returns the response text. An HTTP failure throws a WebException.
        /// </summary>
        public static string GetDataFromRequestString(string webServiceUrl, string securityKey, string request, TimeSpan timeout, ICredentials credentials)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(webServiceUrl);
            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml; charset=utf-8";
            webRequest.Timeout = (int)timeout.TotalMilliseconds;
            webRequest.Headers.Add("SecurityKey", securityKey);
            if (credentials != null)
            {
                webRequest.Credentials = credentials;
            }

            var body = Encoding.UTF8.GetBytes(request);
            using (var stream = webRequest.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            using (var response = webRequest.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
