/*
 * Calls the bookings resource over HTTP with Flurl. Each method builds a request from ResourceUrl,
 * hands the pending task to the inherited Executar and awaits it. Listing and fetching use GET,
 * saving picks PUT or POST from the model's Id, cancelling sends DELETE with a JSON body, and
 * payment data is read from a sub-path. The three methods that catch FlurlHttpException turn error
 * bodies carrying validation messages into ValidationException and rethrow everything else.
 */
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Agendamentos.DTO;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Agendamentos.Api
{
    public class AgendamentosApiClient : BaseApiClient, IAgendamentosApiClient
    {
        public AgendamentosApiClient() : base(null)
        {
        }

        protected override string ResourceName
        {
            get { return "Agendamentos"; }
        }

        /// <summary>
        /// Page number and page size come from paginacao, and antigos is added as a third query
        /// parameter; paginacao must not be null, as its properties are read directly.
        /// </summary>
        public async Task<PaginaDeAgendamentos> ObterAgendamentos(RequisicaoPaginada paginacao, bool antigos)
        {
            return await Executar(ResourceUrl.SetQueryParam(QueryStringParameters.Paginacao.Pagina, paginacao.Pagina)
                                             .SetQueryParam(QueryStringParameters.Paginacao.QuantidadeDeRegistros, paginacao.QuantidadeDeRegistros)
                                             .SetQueryParam("antigos", antigos)
                                             .GetJsonAsync<PaginaDeAgendamentos>());
        }

        /// <summary>
        /// The id becomes a path segment, so id 42 requests the resource URL plus /42.
        /// </summary>
        public async Task<PaginaDeAgendamentos> ObterAgendamentoPorId(int idAgendamento)
        {
            return await Executar(ResourceUrl.AppendPathSegment(idAgendamento)
                                             .GetJsonAsync<PaginaDeAgendamentos>());
        }        

        public async Task<StatusAgendamento> SalvarNovoAgendamento(AgendamentoModel novoAgendamento, int idFranquia)
        {
            // Zero or negative franchise ids count as no franchise, so origin is MobileTellato (3);
            // any positive id gives MobileRede (5).
            HorarioOrigemEnum origem = idFranquia <= 0 ? HorarioOrigemEnum.MobileTellato : HorarioOrigemEnum.MobileRede;

            // Hora, IdProfissional and IdServicoEstabelecimento are read with .Value, so each must
            // be set on the model first, or InvalidOperationException is thrown before any request
            // is sent.
            var agendamentoNovoParaServidor = new NovoAgendamento { Comentarios = novoAgendamento.Comentarios, DataHora = novoAgendamento.Hora.Value, IdProfissional = novoAgendamento.IdProfissional.Value, IdServicoEstabelecimento = novoAgendamento.IdServicoEstabelecimento.Value, Origem = origem };

            try
            {
                // A positive Id means a reschedule, so the existing booking is replaced with PUT
                // at its own path; Id 0 falls through to POST on the collection.
                if (novoAgendamento.Id > 0)
                {
                    return await Executar(ResourceUrl.AppendPathSegment(novoAgendamento.Id)
                                               .PutJsonAsync(agendamentoNovoParaServidor)
                                               .ReceiveJson<StatusAgendamento>());
                }

                return await Executar(ResourceUrl.PostJsonAsync(agendamentoNovoParaServidor)
                                                 .ReceiveJson<StatusAgendamento>());
            }
            catch (FlurlHttpException ex)
            {
                // Only a 400 whose body parses to a non-empty ErroDeValidacao list becomes a
                // ValidationException, and it carries the whole list.
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
                {
                    var errorDeValidacao = ex.GetResponseJson<List<ErroDeValidacao>>();

                    if (errorDeValidacao != null && errorDeValidacao.Any())
                        throw new ValidationException(errorDeValidacao);
                }

                // Rethrows the original FlurlHttpException with its stack trace in every other
                // case.
                throw;
            }
        }

        public async Task<AgendamentoStatus> CancelarAgendamento(int idAgendamento, AgendamentoCancelar cancelarAgendamento)
        {
            try
            {
                // SendJsonAsync with HttpMethod.Delete lets the DELETE request carry the
                // AgendamentoCancelar as its JSON body.
                return await Executar(ResourceUrl.AppendPathSegment(idAgendamento)
                                                 .SendJsonAsync(HttpMethod.Delete, cancelarAgendamento)
                                                 .ReceiveJson<AgendamentoStatus>());
            }
            catch (FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
                {
                    var errorDeValidacao = ex.GetResponseJson<List<ErroDeValidacao>>();

                    if (errorDeValidacao != null && errorDeValidacao.Any())
                        throw new ValidationException(errorDeValidacao);
                }

                throw;
            }
        }

        public async Task<DadosParaPagamentoDeServicosDTO> ObterDetalheServicosPorAgendamentos(FiltroParaObterDadosDePagamentoDTO filtro)
        {
            try
            {
                var url = ResourceUrl.AppendPathSegment("dadosParaPagamento");

                // A booking id takes precedence; when it is set, IdEstabelecimento and
                // DataAgendamento are ignored.
                if (filtro.IdAgendamento != null)
                {
                    url = url.SetQueryParam(QueryStringParameters.PesquisaAgendamentos.IdAgendamento, filtro.IdAgendamento);
                }
                else
                {
                    // Without a booking id, DataAgendamento must have a value, because .Value
                    // otherwise throws InvalidOperationException, which the FlurlHttpException
                    // handler does not catch. The date is sent as four-digit year, month and day
                    // joined by hyphens.
                    url = url
                            .SetQueryParam(QueryStringParameters.PesquisaAgendamentos.IdEstabelecimento, filtro.IdEstabelecimento)
                            .SetQueryParam(QueryStringParameters.PesquisaAgendamentos.DataAgendamento, filtro.DataAgendamento.Value.ToString("yyyy-MM-dd"));
                }

                return await Executar(url.GetJsonAsync<DadosParaPagamentoDeServicosDTO>());
            }
            catch (FlurlHttpException ex)
            {
                // A 500 body is parsed as one ErroDeValidacao, and a non-empty Mensagem becomes
                // the ValidationException text.
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.InternalServerError)
                {
                    var erro = ex.GetResponseJson<ErroDeValidacao>();

                    if (erro != null && !String.IsNullOrEmpty(erro.Mensagem))
                        throw new ValidationException(erro.Mensagem);
                }

                // A 400 body is parsed as a list, but only the first Mensagem is passed on, as
                // plain text.
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
                {
                    var errorDeValidacao = ex.GetResponseJson<List<ErroDeValidacao>>();

                    if (errorDeValidacao != null && errorDeValidacao.Any())
                        throw new ValidationException(errorDeValidacao.First().Mensagem);
                }

                throw;
            }
        }
    }
}
