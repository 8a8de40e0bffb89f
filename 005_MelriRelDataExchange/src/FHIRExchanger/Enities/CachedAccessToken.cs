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
            var result = MemoryCache.Default.Get(TokenKey) as CachedAccessToken;
            if (result != null)
            {
                return result;
            }
            return null;
        }

        public static void Caching(TokenResponse token)
        {
            if (token !=null)
            {
                // Expires 60 minutes before ExpiresIn, which is read as minutes here. Example:
                // ExpiresIn 120 expires after 60 minutes; values of 60 or less expire at once or
                // in the past.
                var offSet = DateTimeOffset.Now.AddMinutes(token.ExpiresIn - 60);
                MemoryCache.Default.Set(TokenKey, Create(token.Token), offSet);
            }           
        }
    }



}
