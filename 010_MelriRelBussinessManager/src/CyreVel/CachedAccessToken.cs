/*
 * Keeps one access token for the whole process in MemoryCache.Default under the type's full name,
 * together with the clear account ID, client ID and secret it was issued for. GetCached drops the
 * entry when any of these differ from the current configuration, so a credential change makes
 * OAuthAccessor fetch a new token.
 */
using System;
using System.Runtime.Caching;
using Newtonsoft.Json;


namespace MelriRel.BussinessManager.CyreVel
{
    using MelriRel.DataAccess.Entities;
    public class CachedAccessToken
    {
        public static readonly string TokenKey = typeof(CachedAccessToken).FullName;
        public string Token { get; set; }
        public string ClientID { get; set; }
        public string ClientSecret { get; set; }
        public string AccountID { get; set; }

        public static CachedAccessToken Create(CyreVelConfiguration configuration, string token)
        {
            return new CachedAccessToken()
            {
                Token = token,
                AccountID = configuration.ClearAccountID,
                ClientID = configuration.ClearClientID,
                ClientSecret = configuration.ClearClientSecret,
            };
        }

        public static CachedAccessToken GetCached(CyreVelConfiguration config)
        {
            var cached = MemoryCache.Default.Get(TokenKey) as CachedAccessToken;
            if (cached != null && cached.IsConfigurationChanged(config))
            {
                MemoryCache.Default.Remove(TokenKey);
                return null;
            }
            return cached;
        }

        /// <summary>
        /// Expires the entry 60 seconds before the token does: an ExpiresIn of 3600 keeps it for
        /// 3540 seconds. A null token leaves the cache as it is.
        /// </summary>
        public static void Caching(AccessToken token, CyreVelConfiguration config)
        {
            if (token == null)
            {
                return;
            }
            MemoryCache.Default.Set(TokenKey, Create(config, token.Token),
                DateTimeOffset.Now.AddSeconds(token.ExpiresIn-60));
        }

        /// <summary>
        /// Compares with the ordinal static string.Equals, so two nulls match but a null and an
        /// empty string do not.
        /// </summary>
        public bool IsConfigurationChanged(CyreVelConfiguration configuration)
        {
            if (!string.Equals(configuration.ClearAccountID, this.AccountID))
            {
                return true;

            }
            if (!string.Equals(configuration.ClearClientID, this.ClientID))
            {
                return true;

            }
            if (!string.Equals(configuration.ClearClientSecret, this.ClientSecret))
            {
                return true;
            }
            return false;
        }
        
    }
}
