using System;
using System.Threading.Tasks;
using Telbedex.Tellato.Api;

namespace Telbedex.Tellato.App.Api
{
    public class AppApiClient : BaseApiClient, IAppApiClient
    {
        /// <summary>
        /// Passes null to the base constructor; ResourceName supplies the "app" segment.
        /// </summary>
        public AppApiClient() : base(null)
        {
        }

        protected override string ResourceName { get { return "app"; } }
        public async Task<DadosDoApp> ObterDadosDoApp()
        {
            // Returns a fixed result without making any HTTP call, so Comunicado is always null
            // here.
            return await Task.FromResult<DadosDoApp>(new DadosDoApp { Comunicado = null });
        }
    }
}
