/*
 * Obtains access tokens through MSAL confidential client applications. GetToken reuses one
 * application per localhost redirect URL and tenant/client/secret key, plus a remembered account
 * per key. It tries silent acquisition first; if that throws, it opens the system browser,
 * captures the localhost redirect and redeems the authorization code. Each application's user
 * token cache is persisted through OAuthTokenCacheHelper. The static dictionaries are shared
 * across all calls, and failures are either logged to a file or rethrown with a reworded message.
 */
using Norrovia.Core;
using Norrovia.Core.Helpers;
using Norrovia.Security.SystemTools;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    class OAuthHelper
    {
        /// <summary>
        /// Writes one timestamped line, including only ex.Message and not the stack, to OAuth2.log
        /// in the EndpointManagement folder of the working directory.
        /// </summary>
        private static void Log(string message, Exception ex = null)
        {
            var logTxt = $"{DateTime.Now}: {message} {ex?.Message} {Environment.NewLine}";
            var path = $"{Directory.GetCurrentDirectory()}\\{LogFolderName}\\OAuth2.log";
            TextFileHelper.WriteTextFile(logTxt, path, true, Encoding.UTF8);
        }

        /// <summary>
        /// Redeems an authorization code by blocking on the async call. On success, the signed-in
        /// account is stored under the cache key unless one is already there, so the next GetToken
        /// can try silent acquisition. On failure it returns null and reports the exception through
        /// the out parameter.
        /// </summary>
        private static string GetTokenByAuthorizationCode(RequestInfo requestInfo, string code, IConfidentialClientApplication builder, out Exception exception)
        {
            exception = null;
            var id = GetCacheKey(requestInfo);
            if (builder != null)
            {
                try
                {
                    // Result wraps failures in AggregateException, which is why the catch logs
                    // InnerException when present.
                    AuthenticationResult result = builder.AcquireTokenByAuthorizationCode(GetScopes(requestInfo), code).ExecuteAsync().Result;
                    if (result != null)
                    {
                        Log("SetAuthorizationCode: AcquireTokenByAuthorizationCode OK");

                        if (!AppsAccounts.ContainsKey(id))
                        {
                            AppsAccounts.Add(id, result.Account);
                        }
                        return result.AccessToken;
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    if (ex.InnerException != null)
                    {
                        Log("SetAuthorizationCode: AcquireTokenByAuthorizationCode failed", ex.InnerException);
                    }
                    else
                    {
                        Log("SetAuthorizationCode: AcquireTokenByAuthorizationCode failed", ex);
                    }
                }
            }
            else
            {
                exception = new Exception("SetAuthorizationCode: Builder with id: " + id + " not found");
                Log(exception.Message);
            }

            return null;
        }

        /// <summary>
        /// Throws when no application is available or when acquisition fails outside the code
        /// redemption. The interactive path can still return null, because a failed redemption is
        /// only logged.
        /// </summary>
        public static string GetToken(RequestInfo requestInfo)
        {
            string res = null;

            var builder = GetOrCreateBuilder(requestInfo);

            if (builder != null)
            {
                //Check for cached account
                var currentUser = GetCachedAccount(requestInfo);

                // try to get access_token silently for the first time
                try
                {
                    if (currentUser == null)
                    {
                        // With nothing remembered, the first account in the application's
                        // persisted token cache is used. If none exists, CacheAccount stores
                        // nothing and the silent call below fails into browser sign-in.
                        currentUser = builder.GetAccountsAsync().GetAwaiter().GetResult().FirstOrDefault();
                        CacheAccount(requestInfo, currentUser);
                    }
                    try
                    {
                        res = builder.AcquireTokenSilent(GetScopes(requestInfo), currentUser).ExecuteAsync().Result.AccessToken;
                    }
                    catch (Exception)
                    {
                        // Any silent failure, such as a null account or an expired refresh token,
                        // falls back to interactive sign-in, with the redirect going to the same
                        // localhost URL the application was built with.
                        DefaultOsBrowserWebUi ui = new DefaultOsBrowserWebUi();
                        CancellationToken cancellationToken = default(CancellationToken);
                        var authReqUrl = builder.GetAuthorizationRequestUrl(GetScopes(requestInfo)).ExecuteAsync().GetAwaiter().GetResult();
                        // Waits on a pool-thread task until the browser redirect arrives or the
                        // task fails; the default token never cancels. A failure here comes out of
                        // Wait as an AggregateException.
                        var endCodeTask = Task.Run(() => ui.AcquireAuthorizationCodeAsync(authReqUrl, new Uri(GetHostUrl(requestInfo.Port)), cancellationToken), cancellationToken);
                        endCodeTask.Wait();
                        var uriWithCode = endCodeTask.Result?.AbsoluteUri;
                        var code = HttpUtility.ParseQueryString(uriWithCode)[0];
                        res = GetTokenByAuthorizationCode(requestInfo, code, builder, out _);
                    }
                }
                catch (MsalUiRequiredException ex)
                {
                    // The application doesn't have sufficient permissions.
                    // - Did you declare enough app permissions during app creation?
                    // - Did the tenant admin grant permissions to the application?
                    var message = "The application doesn't have sufficient permissions. Did you declare enough app permissions during app creation? Did the tenant admin grant permissions to the application?";
                    throw new Exception(message, ex);
                }
                catch (MsalServiceException ex) when (ex.Message.Contains("AADSTS70011"))
                {
                    // Invalid scope. The scope has to be in the form "https://resourceurl/.default"
                    // Mitigation: Change the scope to be as expected
                    var message = "Invalid scope. The scope has to be in the form \"https://resourceurl/.default\". Mitigation: Change the scope to be as expected.";
                    throw new Exception(message, ex);
                }
                catch (Exception ex)
                {
                    // Only failures outside the silent call reach these handlers: the account
                    // lookup, URL building, the browser wait and code parsing. The original
                    // exception is dropped, and only the inner message (or its own message) is
                    // kept.
                    if (ex.InnerException != null)
                    {
                        throw new Exception("AcquireTokenSilent failed. Error: " + ex.InnerException.Message);
                    }
                    else
                    {
                        throw new Exception("AcquireTokenSilent failed. Error: " + ex.Message);
                    }
                }
            }
            else
            {
                throw new Exception("GetToken: GetOrCreateBuilder  failed. Tenant:" + requestInfo.TenantId + " Client:" + requestInfo.ClientId + ".");
            }
            return res;
        }

        /// <summary>
        /// Dictionary structure for data caching as follow: Dictionary&lt;host, Dictionary&lt;Tenant/Client id, Builder&gt;&gt;
        /// </summary>
        private static Dictionary<string, Dictionary<string, IConfidentialClientApplication>> HostAppsCache = new Dictionary<string, Dictionary<string, IConfidentialClientApplication>>();
        /// <summary>
        /// Remembered account per cache key; the first account stored for a key is kept and later
        /// ones are ignored.
        /// </summary>
        private static Dictionary<string, IAccount> AppsAccounts = new Dictionary<string, IAccount>();
        /// <summary>
        /// OAuthTokenCacheHelper builds the same folder name for its cache files.
        /// </summary>
        private static readonly string LogFolderName = "EndpointManagement";

        private static IAccount GetCachedAccount(RequestInfo requestInfo)
        {
            IAccount account = null;
            var key = GetCacheKey(requestInfo);
            AppsAccounts.TryGetValue(key, out account);
            return account;
        }

        private static void CacheAccount(RequestInfo requestInfo, IAccount account)
        {
            if (account != null)
            {
                var key = GetCacheKey(requestInfo);
                if (!AppsAccounts.ContainsKey(key))
                {
                    AppsAccounts.Add(key, account);
                }
            }

        }

        /// <summary>
        /// Lazily creates and keeps one application per redirect URL and cache key. Different
        /// credentials get a separate token cache file, while a different port with the same
        /// credentials gets its own application sharing the same file.
        /// </summary>
        private static IConfidentialClientApplication GetOrCreateBuilder(RequestInfo requestInfo)
        {
            IConfidentialClientApplication builder = null;
            var url = GetHostUrl(requestInfo.Port);
            Dictionary<string, IConfidentialClientApplication> apps;
            if (!HostAppsCache.TryGetValue(url, out apps))
            {
                apps = new Dictionary<string, IConfidentialClientApplication>();
                HostAppsCache.Add(url, apps);
            }
            var key = GetCacheKey(requestInfo);
            if (!apps.TryGetValue(key, out builder))
            {
                builder = CreateBuilder(requestInfo);
                apps.Add(key, builder);
            }
            return builder;
        }
        private static void LogCallbackMethod(LogLevel level, string message, bool containsPii)
        {
            Log(message);
        }
        /// <summary>
        /// The authority is the Microsoft identity platform endpoint for the tenant, which MSAL
        /// validates because of the true flag. MSAL log messages at every level go to the file log.
        /// </summary>
        private static IConfidentialClientApplication CreateBuilder(RequestInfo requestInfo)
        {
            var authority = "https://login.microsoftonline.com/" + requestInfo.TenantId;
            var hostUrl = GetHostUrl(requestInfo.Port);
            var builder = ConfidentialClientApplicationBuilder.Create(requestInfo.ClientId)
                .WithClientSecret(requestInfo.ClientSecret)
                .WithAuthority(new Uri(authority), true)
                .WithRedirectUri(hostUrl)
                .WithLogging(LogCallbackMethod)
                .Build();
            var cacheKey = GetCacheKey(requestInfo);
            OAuthTokenCacheHelper cacheHelper = new OAuthTokenCacheHelper();
            // Serialization is keyed by the same cache key, so the persisted file name follows
            // tenant, client and encrypted secret.
            cacheHelper.EnableSerialization(builder.UserTokenCache, cacheKey);
            return builder;
        }

        private static string GetCacheKey(RequestInfo requestInfo)
        {
            // Non-word characters are stripped so the key can serve as a file name, and the secret
            // appears only encrypted. Example: tenant "a-b" and client "c" start the key with
            // "abc", followed by the encrypted text without separators.
            return Regex.Replace($"{requestInfo.TenantId}|{requestInfo.ClientId}|{Crypto.Encrypt(requestInfo.ClientSecret)}", @"[^\w]", "");
        }

        private static string GetHostUrl(int port)
        {
            return port > 0 ? $"http://localhost:{port}" : $"http://localhost";
        }
        private static List<string> GetScopes(RequestInfo requestInfo)
        {
            if (requestInfo.ConnectsToCrm)
            {
                return new List<string> { new Uri(new Uri(requestInfo.Endpoint), "/.default").ToString(), "offline_access" };
            }
            else
            {
                return new List<string> { "https://api.businesscentral.dynamics.com/.default", "offline_access" };
            }
        }

    }
}
