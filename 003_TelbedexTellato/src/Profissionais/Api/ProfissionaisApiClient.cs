/*
 * REST client for the professionals resource. Each method builds a URL from ResourceUrl by
 * appending path segments and query parameters, then passes the resulting Flurl request task to
 * Executar. It marks or unmarks a professional as a favorite, pages through the user's favorite
 * professionals, and lists one professional's services grouped by category.
 */
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using static Telbedex.Tellato.Api.QueryStringParameters;
using Telbedex.Tellato.Estabelecimentos;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Profissionais.Api
{
    public class ProfissionaisApiClient : BaseApiClient, IProfissionaisApiClient
    {
        protected override string ResourceName { get { return "profissionais"; } }
        /// <summary>
        /// Marking and unmarking use the same URL, {id}/favorito, and the flag only chooses the
        /// HTTP verb.
        /// </summary>
        public async Task MarcarOuDesmarcarComoFavorito(int idProfissionalEstabelecimento, bool favorito)
        {
            var url = ResourceUrl
                        .AppendPathSegment(idProfissionalEstabelecimento)
                        .AppendPathSegment("favorito");

            if (favorito)
            {
                // A PUT with a null JSON body marks the favorite, and the matching DELETE removes
                // it.
                await Executar(url.PutJsonAsync(null));
            }
            else
            {
                await Executar(url.DeleteAsync());
            }
        }
		/// <summary>
		/// Gets one page of favorite professionals along with their establishment data. The page
		/// number and page size go out as query parameters named by the shared Paginacao constants.
		/// </summary>
		public async Task<IEnumerable<ProfissionalEstabelecimentoEDadosDoEstabelecimento>> ObterProfissionalFavorito(RequisicaoPaginada paginacao)
        {
            var queryString = ResourceUrl.AppendPathSegment("favoritos")
                                        .SetQueryParam(Paginacao.Pagina, paginacao.Pagina)
                                        .SetQueryParam(Paginacao.QuantidadeDeRegistros, paginacao.QuantidadeDeRegistros);            

           return await Executar(queryString.GetJsonAsync<IEnumerable<ProfissionalEstabelecimentoEDadosDoEstabelecimento>>());
        }
        /// <summary>
        /// GETs {id}/servicosPorCategoria. There is no catch block here, so any failure that
        /// Executar lets through reaches the caller.
        /// </summary>
        public async Task<IEnumerable<CategoriaServicoEstabelecimento>> ObterServicosDeProfissionalPorCategoria(int idProfissional)
        {
            return await Executar(ResourceUrl.AppendPathSegment(idProfissional)
                                             .AppendPathSegment("servicosPorCategoria")
                .GetJsonAsync<IEnumerable<CategoriaServicoEstabelecimento>>());
        }
    }
}
