/*
 * Sends one bearer-authenticated HTTP request per call and returns the response text. Execute
 * first gets a token through OAuthHelper. For the standard codeunit service, it posts the payload
 * wrapped in a SOAP envelope with text/xml and SOAPAction headers, then unwraps the Process_Result
 * element from the reply. Other endpoints get a bodiless GET or POST, and the raw body is
 * returned. The header helpers fill a plain dictionary, which Execute then copies onto the
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using Norrovia.Core.Helpers;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    class EndpointConnector
    {
        /// <summary>
        /// Keys are lower-cased before they are checked against these, so either spelling matches
        /// in any case; such keys must go to the ContentType property instead of Headers.Add.
        /// </summary>
        private string[] ContentTypeKeyNames = new string[] { "ContentType".ToLower(), "Content-Type".ToLower() };

        public readonly string NorroviaSoapServiceNamespace = "urn:microsoft-dynamics-schemas/codeunit/DWWebService";
        public readonly string NorroviaSoapServiceMethodName = "Process";
        /// <summary>
        /// Namespace and method joined by a colon; this is the SOAPAction value sent with every
        /// standard codeunit request.
        /// </summary>
        public string NorroviaServiceSoapAction => NorroviaSoapServiceNamespace + ":" + NorroviaSoapServiceMethodName;

        /// <summary>
        /// Returns the response body, or the literal text "Token is empty" when no token is
        /// obtained. The token is also stored on requestInfo. Exceptions from OAuthHelper and from
        /// GetResponse on an error status reach the caller unchanged.
        /// </summary>
        internal string Execute(RequestInfo requestInfo)
        {
            var oauthToken = OAuthHelper.GetToken(requestInfo);
            requestInfo.OAuthToken = oauthToken;
            if (!string.IsNullOrEmpty(oauthToken))
            {
                var req = (HttpWebRequest)WebRequest.Create(new Uri(requestInfo.Endpoint));

                // Note: sync HttpWebRequest or HttpClient are deadlock safe but consumes thread during request which is not that effective
                req.Timeout = -1;
                // Together with the line above, -1 disables both the response timeout and the
                // stream timeout, so a slow service blocks the calling thread until it answers.
                req.ReadWriteTimeout = -1;

                // Added before the body stream is opened: headers cannot be changed once writing
                // has started.
                req.Headers.Add("authorization", "Bearer " + oauthToken);

                if (requestInfo.ConnectsToStandardCodeunitService)
                {
                    req.Method = "POST";

                    // Starts empty, so each helper adds its default key ("Content-Type", then
                    // "SoapAction").
                    var requestHeaders = new Dictionary<string, string>();
                    AddContentTypeHeader(requestHeaders, "text/xml");
                    AddNorroviaServiceSoapHeader(requestHeaders);

                    foreach (var key in requestHeaders.Keys)
                    {
                        // Certain headers do not allow to add new header line because they should be included in a separate c# property
                        // We use "add" method for headers which reuires it
                        // And assign in case of those which require it
                        if (!ContentTypeKeyNames.Contains(key.ToLower()))
                        {
                            req.Headers.Add(key, requestHeaders[key]);
                        }
                        else 
                        {
                            // HttpWebRequest rejects Content-Type through Headers.Add, so that key
                            // is routed to the property here.
                            req.ContentType = requestHeaders[key]; 
                        }
                    }

                    // An empty payload writes no body, so the POST goes out with headers only.
                    if (!string.IsNullOrEmpty(requestInfo.Request))
                    {

                        // Disposing the writer flushes the envelope into the request stream before
                        // GetResponse sends the request.
                        using (var stream = req.GetRequestStream())
                        {
                            using (var sw = new System.IO.StreamWriter(stream))
                            {
                                sw.Write(GetNorroviaServiceSoapBody(requestInfo.Request));
                            }
                        }
                    }
                }
                else
                {
                    // No body is written here even when Post is true; only the URL and the token
                    // reach the endpoint.
                    req.Method = requestInfo.Post ? "POST" : "GET";
                }

                var responseString = "";
                using (var response = (HttpWebResponse)req.GetResponse())
                {
                    // With an empty SOAP header key, GetResponseContent only reads the body, so
                    // the unwrapping below runs once.
                    responseString = GetResponseContent(response, req.Headers, "");
                }

                // Note: if "Standard" (=of Norrovia web service) soap service is used then the actual response string is embedded into soap message body
                // thus we need to extract it from the body. Skip this part if response is empty.
                if (!string.IsNullOrEmpty(responseString) && requestInfo.ConnectsToStandardCodeunitService)
                {
                    responseString = ExtractContentFromSoapXml(responseString, NorroviaSoapServiceMethodName + "_Result", NorroviaSoapServiceNamespace);
                }

                return responseString;
            }
            else
            {
                return "Token is empty";
            }
        }

        /// <summary>
        /// Reads the whole body as text. When soapHeaderKey names a request header whose value
        /// contains the service namespace, it also unwraps the SOAP result.
        /// </summary>
        private string GetResponseContent(HttpWebResponse response, WebHeaderCollection requestHeaders, string soapHeaderKey)
        {
            string content = string.Empty;

            using (var stream = response.GetResponseStream()) 
            {
                using (var sr = new System.IO.StreamReader(stream))
                {
                    content = sr.ReadToEnd();
                }
            }

            if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(soapHeaderKey))
            {
                var soapHeaderValue = requestHeaders[soapHeaderKey];
                
                if (IsNorroviaServiceSoapHeaderValue(soapHeaderValue))
                {
                    content = ExtractContentFromSoapXml(content, NorroviaSoapServiceMethodName + "_Result", NorroviaSoapServiceNamespace);
                }
            }

            return content;
        }

        private bool IsNorroviaServiceSoapHeaderValue(string soapHeaderValue)
        {
            // Case-insensitive substring test, so "urn:...:Process" in any casing counts as the
            // standard service.
            return !string.IsNullOrEmpty(soapHeaderValue) && soapHeaderValue.IndexOf(NorroviaSoapServiceNamespace, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Returns the InnerText of the first namespace-qualified methodName element anywhere in
        /// the document, or the input unchanged. The Contains checks skip parsing for replies that
        /// can't match. Text that holds both strings but isn't well-formed XML makes LoadXml throw.
        /// Example: a Process_Result element holding a child with text abc yields "abc", since
        /// InnerText joins all descendant text.
        /// </summary>
        private string ExtractContentFromSoapXml(string response, string methodName, string methodNamespace)
        {
            var responseString = response;

            if (response.Contains(methodName) && response.Contains(methodNamespace)) 
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(response);
                var xnm = new XmlNamespaceManager(document.NameTable);
                // The "dw" prefix exists only for the XPath query; an element matches by namespace
                // URI whatever prefix the reply uses.
                xnm.AddNamespace("dw", methodNamespace);
                var node = document.DocumentElement.SelectSingleNode("//dw:" + methodName, xnm);
                if (node != null)
                {
                    responseString = node.InnerText;
                }
            }

            return responseString;
        }

        /// <summary>
        /// Overwrites an existing SOAPAction key matched case-insensitively, keeping its spelling,
        /// or else adds "SoapAction". A null argument only creates a local dictionary, so the
        /// caller sees no header.
        /// </summary>
        public virtual void AddNorroviaServiceSoapHeader(Dictionary<string, string> headers)
        {
            if (headers == null) headers = new Dictionary<string, string>();
            var key = GetSoapHeaderKey(headers.Keys.ToArray());
            if (!string.IsNullOrEmpty(key))
            {
                headers[key] = NorroviaServiceSoapAction;
            }
            else
            {
                headers.Add("SoapAction", NorroviaServiceSoapAction);
            }
        }

        string GetSoapHeaderKey(string[] headerKeys)
        {
            return headerKeys.FirstOrDefault(k => string.Compare(k, "SoapAction", true) == 0);
        }

        public void AddContentTypeHeader(Dictionary<string, string> headers, string contentType) 
        {
            if (headers != null)
            {
                // Either spelling in any case is overwritten in place; otherwise "Content-Type" is
                // added. As above, a null argument leaves the caller without the header.
                var key = headers.Keys.FirstOrDefault(k => ContentTypeKeyNames.Contains(k.ToLower()));
                if (!string.IsNullOrEmpty(key))
                {
                    headers[key] = contentType;
                }
                else
                {
                    headers.Add("Content-Type", contentType);
                }
            }
            else
            {
                headers = new Dictionary<string, string>();
                headers.Add("Content-Type", contentType);
            }
        }

        public virtual string GetNorroviaServiceSoapBody(string request)
        {
            // Wraps the payload as the single request element of a SOAP 1.1 Process call.
            // HtmlEncode escapes markup so an XML payload travels as text, e.g. "<a>" becomes
            // "&lt;a&gt;".
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + NorroviaSoapServiceMethodName + " xmlns=\"" + NorroviaSoapServiceNamespace + "\"><request>" + WebUtility.HtmlEncode(request) + "</request></" + NorroviaSoapServiceMethodName + "></s:Body></s:Envelope>";
        }
    }
}
