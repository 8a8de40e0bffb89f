/*
 * Maps the token endpoint reply read by MeldRxAction.GetToken; CachedAccessToken.Caching reads
 * ExpiresIn as seconds when it caches Token.
 */
using Newtonsoft.Json;


namespace MelriRel.DataExchange.FHIRExchanger.Enities
{

    public class TokenResponse : MeldRxResponse
    {
        [JsonProperty("access_token")]
        public string Token { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }
    }
}
