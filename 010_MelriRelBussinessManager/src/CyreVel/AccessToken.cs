/*
 * Maps the JSON reply of the OAuth token endpoint. OAuthAccessor reads Token, and
 * CachedAccessToken uses ExpiresIn, counted in seconds, to set how long the token stays cached.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace MelriRel.BussinessManager.CyreVel
{
    public class AccessToken
    {
        [JsonProperty("access_token")] public string Token { get; set; }
        [JsonProperty("token_type")] public string TokenType { get; set; }
        [JsonProperty("expires_in")] public int ExpiresIn { get; set; }
        [JsonProperty("scope")] public string Scope { get; set; }
        [JsonProperty("partnerId")] public string PartnerId { get; set; }
        [JsonProperty("account")] public List<object> Account {get;set;}
        [JsonProperty("processEngine")] public string ProcessEngine {get;set;}
        [JsonProperty("jti")] public string Jti {get;set;}
    }
}
