/*
 * Maps the OAuth error body fields "error" and "error_description".
 */
using Newtonsoft.Json;

namespace Telbedex.Tellato.oAuth
{
    public class TokenErrorResponse
    {
        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string ErrorDescription { get; set; }
    }
}
