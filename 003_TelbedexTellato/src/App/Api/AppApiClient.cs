/*
 * One JSON GET on the base client's resource URL, with ResourceName set to "app", is passed
 * through the base Executar wrapper and yields a DadosDoApp.
 */
using System;
using System.Threading.Tasks;
using Flurl.Http;
using Telbedex.Tellato.Api;

namespace Telbedex.Tellato.App.Api
{
    public class AppApiClient : BaseApiClient, IAppApiClient
    {
        public AppApiClient() : base(null)
        {
        }

        protected override string ResourceName { get { return "app"; } }
        public async Task<DadosDoApp> ObterDadosDoApp()
        {
            return await Executar(ResourceUrl.GetJsonAsync<DadosDoApp>());
        }
    }
}
