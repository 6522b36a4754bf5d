/*
 * Runs EndpointConnector.Execute against a LoopbackServer after seeding the token cache through
 * MSAL, whose HTTP traffic SignInAnswers answers in-process. The seeding calls OAuthHelper's
 * non-public GetCacheKey and GetScopes by reflection, so the cache key and scopes come from the
 * same RequestInfo that Execute later receives. The codeunit test checks the SOAP request and the
 * unwrapping of return_value. The GET test checks that the body comes back as sent, and the last
 * test checks that headers are replaced regardless of letter case.
 */
using Microsoft.Identity.Client;
using Norrovia.Ecommerce.Integration.ConnectorTestTool;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

namespace Norrovia.Ecommerce.Integration.Tests
{
    public class EndpointConnectorTests
    {
        /// <summary>
        /// The access token that SignInAnswers hands out; both the Authorization header and
        /// requestInfo.OAuthToken are checked against it.
        /// </summary>
        private const string Token = "seeded-access-token";
        private const string Tenant = "7d1c4b0e-5f0a-4c52-9a57-3a6f0e2b9c11";
        /// <summary>
        /// The expected SoapAction header is this value plus ":Process", and the reply's
        /// Process_Result element is placed in this namespace.
        /// </summary>
        private const string CodeunitNamespace = "urn:microsoft-dynamics-schemas/codeunit/DWWebService";

        // Stands in for the sign-in service inside this test only: every request MSAL sends is
        // answered with a token response, without any network traffic.
        private class SignInAnswers : HttpMessageHandler, IMsalHttpClientFactory
        {
            public HttpClient GetHttpClient() => new HttpClient(this);

            /// <summary>
            /// Base64url without padding, as JWT segments and client_info use: '+' becomes '-', '/'
            /// becomes '_', and trailing '=' is dropped.
            /// </summary>
            private static string Base64Url(string json) => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // An unsigned id token with alg none and an empty signature segment, whose iss and
                // tid carry Tenant to match the authority the app is built with.
                var idToken = Base64Url("{\"alg\":\"none\"}") + "." + Base64Url("{\"aud\":\"client\",\"iss\":\"https://login.microsoftonline.com/" + Tenant + "/v2.0\",\"oid\":\"user\",\"sub\":\"user\",\"tid\":\"" + Tenant + "\",\"preferred_username\":\"user@example.com\",\"ver\":\"2.0\"}") + ".";
                // Every request, whatever its path, gets this same token response, so the
                // authorization code exchange in SeededRequestInfo succeeds with the code "code".
                var json = "{\"token_type\":\"Bearer\",\"expires_in\":3600,\"access_token\":\"" + Token + "\",\"refresh_token\":\"refresh\",\"id_token\":\"" + idToken + "\",\"client_info\":\"" + Base64Url("{\"uid\":\"user\",\"utid\":\"" + Tenant + "\"}") + "\"}";
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
            }
        }

        /// <summary>
        /// Invokes a private static OAuthHelper method with one RequestInfo argument; if no such
        /// method exists, GetMethod returns null and the Invoke call throws.
        /// </summary>
        private static object CallOAuthHelper(string method, RequestInfo requestInfo) =>
            typeof(OAuthHelper).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { requestInfo });

        // Leaves the token cache file as an earlier sign-in with these settings leaves it.
        private static RequestInfo SeededRequestInfo(string endpoint)
        {
            var requestInfo = new RequestInfo { TenantId = Tenant, ClientId = "client", ClientSecret = "secret", Port = 8080, Endpoint = endpoint };
            var app = ConfidentialClientApplicationBuilder.Create(requestInfo.ClientId)
                .WithClientSecret(requestInfo.ClientSecret)
                .WithAuthority(new Uri("https://login.microsoftonline.com/" + Tenant), true)
                .WithRedirectUri("http://localhost:8080")
                .WithHttpClientFactory(new SignInAnswers())
                .Build();
            // Serialization is wired before the token call, so the token written during the
            // exchange reaches the cache under the key computed from this RequestInfo.
            new OAuthTokenCacheHelper().EnableSerialization(app.UserTokenCache, (string)CallOAuthHelper("GetCacheKey", requestInfo));
            // Wait blocks until the exchange finishes, so the cache holds the token before the
            // test calls Execute; a failure surfaces as an AggregateException.
            app.AcquireTokenByAuthorizationCode((List<string>)CallOAuthHelper("GetScopes", requestInfo), "code").ExecuteAsync().Wait();
            return requestInfo;
        }

        [Fact]
        public void CodeunitServiceCallCarriesTheTokenAndIsUnwrapped()
        {
            // The quotes, angle brackets and ampersand make the test check that the request is
            // HTML-encoded inside the request element and that the server decodes it again.
            const string request = "<item no=\"1\">A&B</item>";
            using (var server = new LoopbackServer((http, body) =>
            {
                Assert.Equal("POST", http.HttpMethod);
                Assert.Equal("text/xml", http.ContentType);
                Assert.Equal(CodeunitNamespace + ":Process", http.Headers["SoapAction"]);
                Assert.Equal("Bearer " + Token, http.Headers["Authorization"]);
                Assert.Contains("<request>" + WebUtility.HtmlEncode(request) + "</request>", body);
                // Root.Value joins all descendant text, giving back the original request string;
                // it is upper-cased to <ITEM NO="1">A&B</ITEM> and encoded again in the reply.
                var received = XDocument.Parse(body).Root.Value;
                return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><Process_Result xmlns=\"" + CodeunitNamespace + "\"><return_value>"
                    + WebUtility.HtmlEncode(received.ToUpperInvariant()) + "</return_value></Process_Result></s:Body></s:Envelope>";
            }))
            {
                var requestInfo = SeededRequestInfo(server.Url + "codeunit");
                // The handler's assertions expect codeunit mode; the GET test leaves this flag
                // unset and receives a GET.
                requestInfo.ConnectsToStandardCodeunitService = true;
                requestInfo.Request = request;

                // Passing shows that the connector pulled out return_value and decoded it, rather
                // than returning the raw envelope.
                Assert.Equal(request.ToUpperInvariant(), new EndpointConnector().Execute(requestInfo));
                Assert.Equal(Token, requestInfo.OAuthToken);
            }
        }

        [Fact]
        public void PlainGetReturnsTheBodyAsItCame()
        {
            // The handler echoes the method and Authorization header, so an equal result proves a
            // GET carrying the seeded bearer token, with the body returned unchanged.
            using (var server = new LoopbackServer((http, body) => http.HttpMethod + " " + http.Headers["Authorization"]))
            {
                var requestInfo = SeededRequestInfo(server.Url + "api/items");

                Assert.Equal("GET Bearer " + Token, new EndpointConnector().Execute(requestInfo));
            }
        }

        [Fact]
        public void HeadersInAnotherLetterCaseAreReplacedNotAdded()
        {
            // The keys differ from the standard names only in letter case, so the assertions show
            // that the helpers find them case-insensitively. They also show that the value is
            // overwritten under the existing spelling and no second entry is added.
            var headers = new Dictionary<string, string> { { "content-TYPE", "application/json" }, { "SOAPACTION", "other" } };
            var connector = new EndpointConnector();

            connector.AddContentTypeHeader(headers, "text/xml");
            connector.AddNorroviaServiceSoapHeader(headers);

            Assert.Equal(2, headers.Count);
            Assert.Equal("text/xml", headers["content-TYPE"]);
            Assert.Equal(CodeunitNamespace + ":Process", headers["SOAPACTION"]);
        }
    }
}
