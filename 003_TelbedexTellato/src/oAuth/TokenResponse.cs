/*
 * Token reply, mapped from snake_case JSON fields.
 */
using Newtonsoft.Json;

namespace Telbedex.Tellato.oAuth
{
    public class TokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// The expires_in value is a count of seconds, so 3600 means one hour.
        /// </summary>
        [JsonProperty("expires_in")]
        public int SegundosParaExpirar { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }
}
