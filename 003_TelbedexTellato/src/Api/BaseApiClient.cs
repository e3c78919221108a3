using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Properties;
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Api
{
    /// <summary>
    /// Base of the API clients: builds the resource address from the base address and the
    /// resource name, and puts the signed-in user's bearer token on calls to the API's own
    /// addresses (never on the token endpoint or the outside services).
    /// </summary>
    public abstract class BaseApiClient
    {
        static BaseApiClient()
        {
            FlurlHttp.Configure(settings => settings.BeforeCall = call =>
            {
                var token = Usuario.Usuario.AccessToken;
                if (token != null && call.Request.RequestUri.AbsoluteUri.StartsWith(Resources.DefaultBaseAddress, StringComparison.OrdinalIgnoreCase))
                    call.Request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            });
        }

        private readonly string baseAddress;

        protected BaseApiClient() : this(null)
        {
        }

        /// <summary>
        /// A null address means the API's default base address.
        /// </summary>
        protected BaseApiClient(string baseAddress)
        {
            this.baseAddress = baseAddress ?? Resources.DefaultBaseAddress;
        }

        protected abstract string ResourceName { get; }

        /// <summary>
        /// A new string on each read, so appended segments never pile up.
        /// </summary>
        protected string ResourceUrl => Url.Combine(baseAddress, ResourceName);

        /// <summary>
        /// Awaits the request. HTTP errors reach the caller as FlurlHttpException, unchanged,
        /// also when a continuation wrapped them in an AggregateException.
        /// </summary>
        protected async Task<T> Executar<T>(Task<T> task)
        {
            try
            {
                return await task;
            }
            catch (AggregateException ex) when (ex.InnerException is FlurlHttpException inner)
            {
                throw inner;
            }
        }
    }
}
