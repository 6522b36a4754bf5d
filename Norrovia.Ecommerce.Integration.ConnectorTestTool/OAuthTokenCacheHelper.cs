using Microsoft.Identity.Client;
using System.IO;
using System.Security.Cryptography;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    class OAuthTokenCacheHelper
    {
        private string CacheFilePath;
        private static readonly object FileLock = new object();
        public void EnableSerialization(ITokenCache tokenCache, string id)
        {
            CacheFilePath = GetCacheFilePath(id);
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        private static string GetCacheFilePath(string id)
        {
            // Same folder as the OAuth log, relative to the current directory, so changing the
            // working directory loses the cache.
            DirectoryInfo cacheDirectory = new DirectoryInfo(Directory.GetCurrentDirectory() + "\\EndpointManagement");
            if (!cacheDirectory.Exists)
            {
                cacheDirectory.Create();
            }
            // Invalid file name characters are removed, and one cache file is kept per key.
            return $"{cacheDirectory.FullName}\\{string.Concat(id.Split(Path.GetInvalidFileNameChars()))}.bin3";
        }

        private void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            // Appears to be only way to load cached sessions. It is much simpler with Norrovia.Caching.CacheManager because "MultiThreadingCache" does not use binary operations for every request
            lock (FileLock) {
                // LocalMachine scope lets any account on this machine decrypt the file, but the
                // file cannot be read on another machine. A missing file deserializes as an empty
                // cache.
                byte[] tokenSerialized = File.Exists(CacheFilePath) ? ProtectedData.Unprotect(File.ReadAllBytes(CacheFilePath), null, DataProtectionScope.LocalMachine) : null;
                args.TokenCache.DeserializeMsalV3(tokenSerialized, false);
            }
        }

        void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // Appears to be only way to load cached sessions. It is much simpler with Norrovia.Caching.CacheManager because "MultiThreadingCache" does not use binary operations for every request
            if (args.HasStateChanged)
            {
                // A static lock, because several helpers may point at the same file through one
                // shared key.
                lock (FileLock)
                {
                    // reflect changes in the persistent store
                    File.WriteAllBytes(CacheFilePath, ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.LocalMachine));
                }
            }
        }
    }
}
