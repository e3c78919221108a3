/*
 * REST client for loyalty program data under the programaDeFidelidade/estabelecimentos resource.
 * Every method builds a URL from ResourceUrl, sends a GET through Executar and deserializes the
 * JSON. Each one turns an HTTP 404 into an empty result, an empty list or a new DTO, so callers
 * see "no data" rather than an error. Any other FlurlHttpException is rethrown with throw, which
 * keeps the original stack trace. Errors with no HTTP status, where no response was received, are
 * also rethrown because of the HasValue check.
 */
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using Telbedex.Tellato.Api;
using static Telbedex.Tellato.Api.QueryStringParameters;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using Telbedex.Tellato.ProgramaDeFidelidade.Filtro;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telbedex.Tellato.ProgramaDeFidelidade.Api
{
    public class ProgramaDeFidelidadeApiClient : BaseApiClient, IProgramaDeFidelidadeApiClient
    {
        protected override string ResourceName { get { return "programaDeFidelidade/estabelecimentos"; } }
		/// <summary>
		/// GETs the resource root with no path segments or paging and returns the establishments
		/// where the user has loyalty points.
		/// </summary>
		public async Task<IEnumerable<EstabelecimentoComPontosFidelidade>> ObterEstabelecimentosComPontosGanhosDeFidelidade()
        {
            try
            {
                return await Executar(ResourceUrl.GetJsonAsync<IEnumerable<EstabelecimentoComPontosFidelidade>>());
            }
            catch (FlurlHttpException fe)
            {
                // The HasValue check sends calls that got no response to the rethrow branch. Only
                // a real 404 response becomes an empty result.
                if (fe.Call.HttpStatus.HasValue && fe.Call.HttpStatus == System.Net.HttpStatusCode.NotFound)
                {
                    return new List<EstabelecimentoComPontosFidelidade>();
                }
                else
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// With idEstabelecimento 15, pagina 2 and quantidadeDeRegistros 10, the URL gets the
        /// segments 15 and historico, and the two paging parameters carry 2 and 10.
        /// </summary>
        public async Task<IEnumerable<RegistroHistoricoDeMovimentacao>> ObterHistoricoDeMovimentacoesNoEstabelecimento(int idEstabelecimento, int pagina, int quantidadeDeRegistros)
        {
            try
            {
                var queryString = ResourceUrl
                                    .AppendPathSegment(idEstabelecimento)
                                    .AppendPathSegment("historico")
                                    .SetQueryParam(Paginacao.Pagina, pagina)
                                    .SetQueryParam(Paginacao.QuantidadeDeRegistros, quantidadeDeRegistros);

                return await Executar(queryString.GetJsonAsync<IEnumerable<RegistroHistoricoDeMovimentacao>>());
            }
            catch (FlurlHttpException fe)
            {
                if (fe.Call.HttpStatus.HasValue && fe.Call.HttpStatus == System.Net.HttpStatusCode.NotFound)
                {
                    // A 404 gives an empty list, so a caller paging through the history can stop
                    // when a page comes back empty.
                    return new List<RegistroHistoricoDeMovimentacao>();
                }
                else
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Same pattern as the products listing below, except for the "servicos" path segment. Both
        /// take the establishment id and paging values from the same filter type.
        /// </summary>
        public async Task<ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO> ListarServicosQuePossuemResgateHabilitadoNoEstabelecimento(FiltroResgateDeItensNoEstabelecimento filtro)
        {
            try
            {
                var queryString = ResourceUrl
                                        .AppendPathSegment(filtro.IdEstabelecimento)
                                        .AppendPathSegment("servicos")
                                        .SetQueryParam(Paginacao.Pagina, filtro.Pagina)
                                        .SetQueryParam(Paginacao.QuantidadeDeRegistros, filtro.QuantidadeDeRegistros);


                return await Executar(queryString.GetJsonAsync<ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO>());
            }
            catch (FlurlHttpException fe)
            {
                if (fe.Call.HttpStatus.HasValue && fe.Call.HttpStatus == System.Net.HttpStatusCode.NotFound)
                {
                    // On 404 a freshly constructed DTO is returned, so the caller gets an object
                    // instead of null or an exception.
                    return new ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO();
                }
                else
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Identical to the services listing except for the "produtos" segment, so changes to the
        /// paging or the 404 handling should be made in both methods.
        /// </summary>
        public async Task<ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO> ListarProdutosQuePossuemResgateHabilitadoNoEstabelecimento(FiltroResgateDeItensNoEstabelecimento filtro)
        {
            try
            {
                var queryString = ResourceUrl
                                            .AppendPathSegment(filtro.IdEstabelecimento)
                                            .AppendPathSegment("produtos")
                                            .SetQueryParam(Paginacao.Pagina, filtro.Pagina)
                                            .SetQueryParam(Paginacao.QuantidadeDeRegistros, filtro.QuantidadeDeRegistros);

                return await Executar(queryString.GetJsonAsync<ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO>());
            }
            catch (FlurlHttpException fe)
            {
                if (fe.Call.HttpStatus.HasValue && fe.Call.HttpStatus == System.Net.HttpStatusCode.NotFound)
                {
                    return new ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO();
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
