/*
 * Wraps the establishments HTTP API. Each method builds a URL from ResourceUrl with Flurl path
 * segments and query parameters, runs the pending request through the inherited Executar, and
 * returns the deserialized JSON. Several calls map failures by status: a 404 becomes
 * NotFoundException, and a 400 whose body holds a non-empty list of ErroDeValidacao becomes
 * ValidationException. Any other failure is rethrown unchanged. The amenity list is the only
 * result cached locally, through Akavache, so repeated calls within the cache lifetime skip the
 * server. Some calls send the image dimension read from TellatoApp.DimensaoBaseService instead of
 * a value supplied by the caller.
 */
namespace Telbedex.Tellato.Estabelecimentos.Api
{
    using Akavache;
    using Flurl;
    using Flurl.Http;
    using Telbedex.Tellato.Api;
    using Telbedex.Tellato.Api.Exceptions;
    using Telbedex.Tellato.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Reactive.Linq;
    using System.Threading.Tasks;

    public class EstabelecimentosApiClient : BaseApiClient, IEstabelecimentosApiClient
    {
        public EstabelecimentosApiClient() : base(null)
        {
        }

        /// <summary>
        /// Resource name for the base client. Every URL here starts from ResourceUrl.
        /// </summary>
        protected override string ResourceName => "estabelecimentos";

        /// <summary>
        /// Returns one page of establishments that match the filter. The dimension comes from the
        /// app-wide service, not from filtro.Dimensao as in PesquisarServicosDeEstabelecimento.
        /// </summary>
        public async Task<PaginaDeEstabelecimentos> PesquisarEstabelecimentos(RequisicaoPaginada paginacao, FiltroPesquisaEstabelecimento filtro)
        {
            var dimensaoBase = TellatoApp.DimensaoBaseService.ObterValor();

            // Pagination, category, price range, discount and online-payment flags, free text,
            // search area and coordinates all become query parameters on the base resource.
            var parametros = ResourceUrl
                .SetQueryParam(QueryStringParameters.Paginacao.Pagina, paginacao.Pagina)
                .SetQueryParam(QueryStringParameters.Paginacao.QuantidadeDeRegistros, paginacao.QuantidadeDeRegistros)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.Dimensao, dimensaoBase)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.IdCategoria, filtro.IdCategoria)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.PrecoFinal, filtro.PrecoFinal)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.PrecoInicial, filtro.PrecoInicial)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.SomenteComDesconto, filtro.SomenteComDesconto)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.SomenteComPagamentoOnline, filtro.SomenteComPagamentoOnline)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.Texto, filtro.NomeDoEstabelecimentoOuServico)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.AreaDeBusca, filtro.AreaDeBusca)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.Latitude, filtro.Latitude)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.Longitude, filtro.Longitude);
            // The whole list goes at once, as a repeated parameter per amenity. An empty
            // Facilidades adds nothing.
            parametros = parametros.SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.Facilidades, filtro.Facilidades);

            // Executar receives the pending request task, and the deserialized page is returned as
            // it comes back.
            return await Executar(parametros.GetJsonAsync<PaginaDeEstabelecimentos>());
        }

        /// <summary>
        /// Searches services inside one establishment at estabelecimentos/{id}/servicos. Unlike the
        /// establishment search, it sends no online-payment flag, search area or coordinates.
        /// </summary>
        public async Task<PaginaDeServicos> PesquisarServicosDeEstabelecimento(int idEstabelecimento, RequisicaoPaginada paginacao, FiltroPesquisaEstabelecimento filtro)
        {
            var parametros = ResourceUrl
                .AppendPathSegment(idEstabelecimento)
                .AppendPathSegment("servicos")
                .SetQueryParam(QueryStringParameters.Paginacao.Pagina, paginacao.Pagina)
                .SetQueryParam(QueryStringParameters.Paginacao.QuantidadeDeRegistros, paginacao.QuantidadeDeRegistros)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.Dimensao, filtro.Dimensao)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.IdCategoria, filtro.IdCategoria)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.PrecoFinal, filtro.PrecoFinal)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.PrecoInicial, filtro.PrecoInicial)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.SomenteComDesconto, filtro.SomenteComDesconto)
                .SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.Texto, filtro.NomeDoEstabelecimentoOuServico);
            // Amenities go as a repeated parameter here too.
            parametros = parametros.SetQueryParam(QueryStringParameters.PesquisaEstabelecimento.Facilidades, filtro.Facilidades);

            return await Executar(parametros.GetJsonAsync<PaginaDeServicos>());
        }

        /// <summary>
        /// Reads the amenity list from the local-machine blob cache under the key "Facilidades".
        /// When the entry is missing or expired, it calls the server and stores the result with an
        /// expiry of now plus the configured long cache duration in minutes.
        /// </summary>
        public async Task<IEnumerable<Facilidade>> ObterFacilidadesDeEstabelecimentos()
        {
            try
            {
                // GetOrFetchObject yields an observable, and FirstOrDefaultAsync awaits its first
                // value.
                return await BlobCache.LocalMachine
                    .GetOrFetchObject(
                        "Facilidades",
                        ObterFacilidadesDoServidor,
                        DateTimeOffset.UtcNow.AddMinutes(Configuracoes.MinutosDeDuracaoDoCacheLocalMuitoLongo))
                    .FirstOrDefaultAsync();
            }
            catch (FlurlHttpException ex)
            {
                // A 404 from the fetch surfaces as NotFoundException. Any other HTTP error keeps
                // its original exception.
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus == System.Net.HttpStatusCode.NotFound)
                    throw new NotFoundException();
                else
                    throw;
            }
        }

        /// <summary>
        /// Fetch function for the cache. It runs only when the cache has no valid entry.
        /// </summary>
        private async Task<IEnumerable<Facilidade>> ObterFacilidadesDoServidor()
        {
            return await Executar(ResourceUrl.AppendPathSegment("facilidades").GetJsonAsync<IEnumerable<Facilidade>>());
        }

        /// <summary>
        /// Both directions use the same endpoint: PUT with no body marks the favourite, and DELETE
        /// removes it.
        /// </summary>
        public async Task MarcarOuDesmarcarComoFavorito(int idEstabelecimento, bool marcar)
        {
            var endpoint = ResourceUrl.AppendPathSegment(idEstabelecimento).AppendPathSegment("favorito");
            if (marcar)
                await Executar(endpoint.PutAsync(null));
            else
                await Executar(endpoint.DeleteAsync());
        }

        /// <summary>
        /// Maps a missing establishment (404) to NotFoundException so callers can tell it apart
        /// from other HTTP failures.
        /// </summary>
        public async Task<Estabelecimento> ObterDadosDeEstabelecimento(int idEstabelecimento)
        {
            try
            {
                return await Executar(ResourceUrl
                .AppendPathSegment(idEstabelecimento)
                .GetJsonAsync<Estabelecimento>());
            }
            catch (FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus == System.Net.HttpStatusCode.NotFound)
                    throw new NotFoundException();
                else
                    throw;
            }
        }

        /// <summary>
        /// A 400 carrying a non-empty list of validation errors becomes ValidationException with
        /// that list. A 400 with an empty or null list, and any other status, rethrows the original
        /// exception.
        /// </summary>
        public async Task<IEnumerable<CategoriaServicoEstabelecimento>> ObterServicosDeEstabelecimentoPorCategoria(int idEstabelecimento)
        {
            try
            {
                return await Executar(
                    ResourceUrl
                    .AppendPathSegment(idEstabelecimento)
                    .AppendPathSegment("servicosPorCategoria")
                    .GetJsonAsync<IEnumerable<CategoriaServicoEstabelecimento>>());
            }
            catch (FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus == System.Net.HttpStatusCode.BadRequest)
                {
                    // Reads the body of the failed response as a list of validation errors.
                    var erros = ex.GetResponseJson<List<ErroDeValidacao>>();
                    if (erros != null && erros.Any())
                        throw new ValidationException(erros);
                    else
                        throw;
                }
                else
                    throw;
            }
        }

        /// <summary>
        /// Here the photo size comes from the caller, not from the app-wide dimension service.
        /// </summary>
        public async Task<IEnumerable<FotoEstabelecimento>> ObterFotosDeEstabelecimento(int idEstabelecimento, int dimensaoBase)
        {
            return await Executar(ResourceUrl
                .AppendPathSegment(idEstabelecimento)
                .AppendPathSegment("fotos")
                .SetQueryParam(QueryStringParameters.FotosEstabelecimento.DimensaoBase, dimensaoBase)
                .GetJsonAsync<IEnumerable<FotoEstabelecimento>>());
        }

        /// <summary>
        /// Uses the same 404 mapping as ObterDadosDeEstabelecimento.
        /// </summary>
        public async Task<IEnumerable<ProfissionalEstabelecimento>> ObterProfissionaisDeEstabelecimento(int idEstabelecimento)
        {
            try
            {
                return await Executar(ResourceUrl
                .AppendPathSegment(idEstabelecimento)
                .AppendPathSegment("profissionais")
                .GetJsonAsync<IEnumerable<ProfissionalEstabelecimento>>());
            }
            catch (FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus == System.Net.HttpStatusCode.NotFound)
                    throw new NotFoundException();
                else
                    throw;
            }
        }

        /// <summary>
        /// Returns a page of reviews of one establishment. The app-wide dimension is sent under the
        /// photos' dimension parameter name.
        /// </summary>
        public async Task<PaginaDeAvaliacoesDeEstabelecimento> ObterAvaliacoesDeClientesDoEstabelecimento(int idEstabelecimento, RequisicaoPaginada paginacao)
        {
            try
            {
                // AllowHttpStatus(NotFound) stops Flurl from throwing on a 404, so such a response
                // goes to JSON deserialization instead of reaching the catch block.
                var urlParaCriarRequisicao = ResourceUrl
                .AppendPathSegment(idEstabelecimento)
                .AppendPathSegment("avaliacoes")
                .SetQueryParam(QueryStringParameters.Paginacao.Pagina, paginacao.Pagina)
                .SetQueryParam(QueryStringParameters.Paginacao.QuantidadeDeRegistros, paginacao.QuantidadeDeRegistros)
                .SetQueryParam(QueryStringParameters.FotosEstabelecimento.DimensaoBase, TellatoApp.DimensaoBaseService.ObterValor())
                .AllowHttpStatus(System.Net.HttpStatusCode.NotFound);

                return await Executar(urlParaCriarRequisicao.GetJsonAsync<PaginaDeAvaliacoesDeEstabelecimento>());
            }
            catch (FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus == System.Net.HttpStatusCode.BadRequest)
                {
                    var erros = ex.GetResponseJson<List<ErroDeValidacao>>();
                    if (erros != null && erros.Any())
                        throw new ValidationException(erros);
                    else
                        throw;
                }
                else
                    throw;
            }
        }

        /// <summary>
        /// Posts the new review as JSON. Validation failures reported through a 400 become
        /// ValidationException.
        /// </summary>
        public async Task SalvarAvaliacaoParaEstabelecimento(int idEstabelecimento, NovaAvaliacaoDeEstabelecimento avaliacao)
        {
            try
            {
                await Executar(
                    ResourceUrl
                    .AppendPathSegment(idEstabelecimento)
                    .AppendPathSegment("avaliacoes")
                    .PostJsonAsync(avaliacao));
            }
            catch (FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus == System.Net.HttpStatusCode.BadRequest)
                {
                    var erros = ex.GetResponseJson<List<ErroDeValidacao>>();
                    if (erros != null && erros.Any())
                        throw new ValidationException(erros);
                    else
                        throw;
                }
                else
                    throw;
            }
        }

        /// <summary>
        /// Fetches this client's own review of the establishment. As with the review list, a 404 is
        /// let through to deserialization rather than thrown.
        /// </summary>
        public async Task<AvaliacaoDoClienteParaEstabelecimento> ObterAvaliacaoDoClienteParaEstabelecimento(int idEstabelecimento)
        {
            try
            {
                return await Executar(
                    ResourceUrl
                    .AppendPathSegment(idEstabelecimento)
                    .AppendPathSegment("avaliacao")
                    .AllowHttpStatus(System.Net.HttpStatusCode.NotFound)
                    .GetJsonAsync<AvaliacaoDoClienteParaEstabelecimento>());
            }
            catch (FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus == System.Net.HttpStatusCode.BadRequest)
                {
                    var erros = ex.GetResponseJson<List<ErroDeValidacao>>();
                    if (erros != null && erros.Any())
                        throw new ValidationException(erros);
                    else
                        throw;
                }
                else
                    throw;
            }
        }

        /// <summary>
        /// No status mapping here, so HTTP failures are left to Executar and the caller.
        /// </summary>
        public async Task<IEnumerable<PacoteServicoEstabelecimento>> ObterPacotesDeServicoDeEstabelecimento(int idEstabelecimento)
        {
            return await Executar(ResourceUrl
                .AppendPathSegment(idEstabelecimento)
                .AppendPathSegment("pacotes")
                .GetJsonAsync<IEnumerable<PacoteServicoEstabelecimento>>());
        }

        public async Task<InformacoesAdicionaisDeEstabelecimento> ObterInformacoesAdicionaisDeEstabelecimento(int idEstabelecimento)
        {
            return await Executar(ResourceUrl
                .AppendPathSegment(idEstabelecimento)
                .AppendPathSegment("informacoes")
                .GetJsonAsync<InformacoesAdicionaisDeEstabelecimento>());
        }

        /// <summary>
        /// Promotions across all establishments, at estabelecimentos/promocoes, with no parameters.
        /// </summary>
        public async Task<IEnumerable<PromocaoEstabelecimento>> ObterPromocoesDeEstabelecimentos()
        {
            return await Executar(ResourceUrl
                .AppendPathSegment("promocoes")
                .GetJsonAsync<IEnumerable<PromocaoEstabelecimento>>());
        }

        /// <summary>
        /// Paged favourites. The app-wide dimension is sent under the general DimensaoBase
        /// parameter name.
        /// </summary>
        public async Task<IEnumerable<EstabelecimentoFavorito>> ObterEstabelecimentosFavoritos(RequisicaoPaginada paginacao)
        {
            var parametros = ResourceUrl
            .AppendPathSegment("favoritos")
            .SetQueryParam(QueryStringParameters.Paginacao.Pagina, paginacao.Pagina)
            .SetQueryParam(QueryStringParameters.Paginacao.QuantidadeDeRegistros, paginacao.QuantidadeDeRegistros)
            .SetQueryParam(QueryStringParameters.DimensaoBase, TellatoApp.DimensaoBaseService.ObterValor());

            return await Executar(parametros.GetJsonAsync<IEnumerable<EstabelecimentoFavorito>>());
        }

        /// <summary>
        /// Each id in idsHorario is sent as its own repeated query parameter. A 400 with validation
        /// errors becomes ValidationException.
        /// </summary>
        public async Task<DadosEstabelecimentoParaAvaliacaoPorAgendamento> ObterInformacoesParaAvaliacao(int idEstabelecimento, List<int> idsHorario)
        {
            try
            {
                var url = ResourceUrl
                .AppendPathSegment(idEstabelecimento)
                .AppendPathSegment("informacoesParaAvaliacao")
                .SetQueryParam(QueryStringParameters.ObterInformacoesParaAvaliacao.IdsHorario, idsHorario);
                return await Executar(url.GetJsonAsync<DadosEstabelecimentoParaAvaliacaoPorAgendamento>());
            }
            catch (FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus == System.Net.HttpStatusCode.BadRequest)
                {
                    var erros = ex.GetResponseJson<List<ErroDeValidacao>>();
                    if (erros != null && erros.Any())
                        throw new ValidationException(erros);
                    else
                        throw;
                }
                else
                    throw;
            }
        }
    }
}
