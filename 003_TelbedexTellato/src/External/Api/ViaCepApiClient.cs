/*
 * Fetches one postal code from ViaCep as "ws/{cep}/json" under the configured base address and
 * deserializes the reply into ViaCepResponse through Executar.
 */
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using System.Threading.Tasks;

namespace Telbedex.Tellato.External.Api
{
    internal class ViaCepApiClient : BaseApiClient
    {
        private const string VIA_CEP_BASE_URL = "https://viacep.com.br/";

        public ViaCepApiClient() : base(Properties.Resources.ViaCepBaseAddress)
        {
        }

        protected override string ResourceName
        {
            get { return "ws"; }
        }

        public async Task<ViaCepResponse> ConsultarCEP(string cep)
        {
            // The code is appended exactly as given, as a single path segment.
            return await Executar(ResourceUrl.AppendPathSegment(cep).AppendPathSegment("json").GetJsonAsync<ViaCepResponse>());
        }
    }
}
