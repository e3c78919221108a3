/*
 * Client for the "servicos" API resource: it fetches search categories, the details of one
 * service, and the professionals with open time slots for a service on a given day. Each URL
 * starts from ResourceUrl and each request goes through Executar from BaseApiClient. Categories
 * are cached on the device with Akavache, and the other two calls always go to the server. Flurl
 * HTTP failures are translated the same way throughout: a 400 whose body holds a non-empty list of
 * validation errors becomes ValidationException, a 404 on the availability query becomes
 * NotFoundException, and every other failure is rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Api.Exceptions;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Servicos.DTO;

namespace Telbedex.Tellato.Servicos.Api
{
    public class ServicosApiClient : BaseApiClient, IServicosApiClient
    {
        /// <summary>
        /// Obtém as categorias para busca
        /// </summary>
        /// <exception cref="ValidationException"></exception>
        private async Task<List<CategoriaServicoBusca>> ObterCategoriasParaBuscaDoServidor()
        {
            // Requests servicos/categorias; the cache in ObterCategoriasParaBusca calls this when
            // it has no valid entry.
            return await Executar(ResourceUrl.AppendPathSegment("categorias").GetJsonAsync<List<CategoriaServicoBusca>>());
        }

        /// <summary>
        /// Obtém as categorias para busca
        /// </summary>
        /// <exception cref="ValidationException"></exception>
        public async Task<List<CategoriaServicoBusca>> ObterCategoriasParaBusca()
        {
            try
            {
                // GetOrFetchObject returns the list stored under "CategoriasParaBusca" while it
                // has not expired; otherwise it calls the server fetch and stores the result with
                // an absolute expiry of now plus MinutosDeDuracaoDoCacheLocalMuitoLongo minutes.
                // FirstOrDefaultAsync turns the observable into one awaited value.
                return await
                    BlobCache.LocalMachine.GetOrFetchObject("CategoriasParaBusca", ObterCategoriasParaBuscaDoServidor, DateTimeOffset.UtcNow.AddMinutes(Configuracoes.MinutosDeDuracaoDoCacheLocalMuitoLongo))
                        .FirstOrDefaultAsync();
            }
            catch (FlurlHttpException fe)
            {
                // When the exception has no HTTP status, because no response was received, it
                // skips the switch and reaches the final rethrow.
                if (fe.Call.HttpStatus.HasValue)
                    switch (fe.Call.HttpStatus.Value)
                    {
                        case HttpStatusCode.BadRequest:
                            // A 400 body is read as validation errors; if the list is missing or
                            // empty, the original Flurl exception is kept.
                            var erroDeValidacao = fe.GetResponseJson<List<ErroDeValidacao>>();
                            if (erroDeValidacao != null && erroDeValidacao.Any())
                                throw new ValidationException(erroDeValidacao);

                            throw;
                        default:
                            throw;
                    }

                throw;
            }
        }

        /// <summary>
        /// Obtém os detalhes de um serviço
        /// </summary>
        public async Task<DetalheServicoEstabelecimento> ObterDetalhesDeUmServicoEstabelecimento(int idServicoEstabelecimento, int? idProfissionalEstabelecimento)
        {
            // The base dimension is read before the request because it is sent in the query
            // string.
            var dimensaoBase = TellatoApp.DimensaoBaseService.ObterValor();

            try
            {
                // Builds servicos/{id} with both query parameters; unlike the availability query,
                // the professional parameter is set here even when no id was given.
                return await Executar(ResourceUrl.AppendPathSegment($"{idServicoEstabelecimento}").SetQueryParam(QueryStringParameters.DetalheServicoEstabelecimento.DimensaoBase, dimensaoBase).SetQueryParam(QueryStringParameters.DetalheServicoEstabelecimento.IdProfissionalEstabelecimento, idProfissionalEstabelecimento).GetJsonAsync<DetalheServicoEstabelecimento>());

            }
            catch (FlurlHttpException fe)
            {
                if (fe.Call.HttpStatus.HasValue)
                    switch (fe.Call.HttpStatus.Value)
                    {
                        case HttpStatusCode.BadRequest:
                            var erroDeValidacao = fe.GetResponseJson<List<ErroDeValidacao>>();
                            if (erroDeValidacao != null && erroDeValidacao.Any())
                                throw new ValidationException(erroDeValidacao);

                            throw;
                        default:
                            throw;
                    }

                throw;
            }
        }

        /// <summary>
        /// Obtém os horários disponíveis de um serviço do estabelecimento em uma data específica
        /// </summary>
        /// <exception cref="Telbedex.Tellato.Api.ValidationException"></exception>
        public async Task<IEnumerable<ProfissionalEstabelecimentoDisponivel>> ObterProfissionaisEHorariosDisponiveis(int idServicoEstabelecimento, DateTime data, int? idProfissionalEstabelecimento)
        {
            // Builds servicos/{id}/profissionais?data=yyyy-MM-dd, so only the date part of data is
            // sent.
            var url = ResourceUrl.AppendPathSegment($"{idServicoEstabelecimento}").AppendPathSegment("profissionais")
                                 .SetQueryParam("data", data.ToString("yyyy-MM-dd"));

            // The professional filter is added only when an id is given; with null the parameter
            // is left out.
            if (idProfissionalEstabelecimento.HasValue)
            {
                url = url.SetQueryParam("idProfissionalEstabelecimento", idProfissionalEstabelecimento.Value);
            }

            try
            {
                var profissionaisDTO = await Executar(url.GetJsonAsync<IEnumerable<ProfissionalEstabelecimentoDisponivelDTO>>());

                var profissionaisEHorariosConvertidosEmDateTime = new List<ProfissionalEstabelecimentoDisponivel>();

                // Each DTO is copied field by field, and only Horarios changes type, from strings
                // to DateTime.
                foreach (var profissionalEstabelecimentoDisponivelDto in profissionaisDTO)
                {                   
                    profissionaisEHorariosConvertidosEmDateTime.Add(new ProfissionalEstabelecimentoDisponivel()
                    {
                        Id = profissionalEstabelecimentoDisponivelDto.Id,
                        Favorito = profissionalEstabelecimentoDisponivelDto.Favorito,
                        Nome = profissionalEstabelecimentoDisponivelDto.Nome,
                        Recomendacoes = profissionalEstabelecimentoDisponivelDto.Recomendacoes,
                        UrlFoto = profissionalEstabelecimentoDisponivelDto.UrlFoto,
                        ExibeAvaliacoesDosProfissionais = profissionalEstabelecimentoDisponivelDto.ExibeAvaliacoesDosProfissionais,
                        Horarios = new List<DateTime>(profissionalEstabelecimentoDisponivelDto.Horarios.Select(x =>
                        {
                            // Each slot string is parsed with Convert.ToDateTime under the current
                            // culture, and only its hour and minute are kept. A string that cannot
                            // be parsed throws FormatException, which the FlurlHttpException
                            // handler below does not catch.
                            var hora = Convert.ToDateTime(x);
                            // The slot time is joined to the requested day with seconds set to
                            // zero; for example, "14:30" becomes that day at 14:30:00, and any
                            // date inside the string is ignored.
                            return new DateTime(data.Year, data.Month, data.Day, hora.Hour, hora.Minute, 0);
                        })),
                        PermiteAgendamentoOnlineDoServico = profissionalEstabelecimentoDisponivelDto.PermiteAgendamentoOnlineDoServico
                    });

                }

                return profissionaisEHorariosConvertidosEmDateTime;
            }
            catch (FlurlHttpException fe)
            {
                if (fe.Call.HttpStatus.HasValue)
                    switch (fe.Call.HttpStatus.Value)
                    {
                        case HttpStatusCode.BadRequest:
                            var erroDeValidacao = fe.GetResponseJson<List<ErroDeValidacao>>();
                            if (erroDeValidacao != null && erroDeValidacao.Any())
                                throw new ValidationException(erroDeValidacao);

                            throw;
                        // Of the calls in this client, only the availability query maps 404 to
                        // NotFoundException; the others rethrow it as FlurlHttpException.
                        case HttpStatusCode.NotFound:
                            throw new NotFoundException();
                        default:
                            throw;
                    }

                throw;
            }
        }

        /// <summary>
        /// Gives BaseApiClient the resource name "servicos".
        /// </summary>
        protected override string ResourceName => "servicos";
    }
}
