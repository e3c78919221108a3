using Flurl.Http;
using Flurl.Http.Configuration;
using Newtonsoft.Json;
using System;

namespace Telbedex.Tellato
{
    /// <summary>
    /// The two members of the older Flurl.Http that the clients call.
    /// </summary>
    public static class FlurlExtensions
    {
        /// <summary>
        /// The error body read as JSON; default when the response has no body.
        /// </summary>
        public static T GetResponseJson<T>(this FlurlHttpException ex)
        {
            var corpo = ex.GetResponseStringAsync().GetAwaiter().GetResult();
            return string.IsNullOrWhiteSpace(corpo) ? default : JsonConvert.DeserializeObject<T>(corpo);
        }

        public static IFlurlRequest ConfigureClient(this string url, Action<FlurlHttpSettings> action)
        {
            return url.ConfigureRequest(action);
        }
    }
}
