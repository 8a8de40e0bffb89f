using System;
using System.Runtime.Caching;

namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    /// <summary>
    /// Holds the MeldRx access token in MemoryCache.Default under one process-wide key.
    /// </summary>
    public class CachedAccessToken
    {
        public static readonly string TokenKey = typeof(CachedAccessToken).FullName;

        public string Token { get; set; }
        public static CachedAccessToken Create(string token)
        {
            return new CachedAccessToken { Token = token };
        }

        public static CachedAccessToken GetCached()
        {
            return MemoryCache.Default.Get(TokenKey) as CachedAccessToken;
        }

        public static void Caching(TokenResponse token)
        {
            if (token !=null)
            {
                // Expires 60 seconds before ExpiresIn, which is read as seconds here. Example:
                // ExpiresIn 3600 expires after 3540 seconds; values of 60 or less are used as given.
                var offSet = DateTimeOffset.Now.AddSeconds(token.ExpiresIn > 60 ? token.ExpiresIn - 60 : token.ExpiresIn);
                MemoryCache.Default.Set(TokenKey, Create(token.Token), offSet);
            }           
        }
    }



}
