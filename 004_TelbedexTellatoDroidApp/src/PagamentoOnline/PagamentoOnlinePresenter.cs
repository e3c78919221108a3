/*
 * Drives an online payment screen. It loads the services and saved credit cards for a set of
 * appointments through the appointments API client and passes them to the activity. Later it
 * builds a payment from that same data and submits it through the payment API client. Both clients
 * are created on first use and then reused for the presenter's lifetime. Every result, message,
 * loading-indicator change and screen closing goes through the activity interface.
 * RealizarPagamento reads the service list and benefits that the loading step returned, so it
 * needs that data first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato.Agendamentos.Api;
using Telbedex.Tellato.Agendamentos.DTO;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.PagamentoOnline.Api;
using Telbedex.Tellato.PagamentoOnline.DTO;
using Telbedex.Tellato.PagamentoOnline.Model;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline
{
    class PagamentoOnlinePresenter : IPagamentoOnlinePresenter
    {
        /// <summary>
        /// Supplied once by the constructor and never replaced; every UI call of the presenter goes
        /// to it.
        /// </summary>
        private IPagamentoOnlineActivity _iPagamentoOnlineActivity;

        private IPagamentoOnlineApiClient _iPagamentoOnlineApiClient;
        /// <summary>
        /// Created on first read and cached in the private field, so later calls reuse the same
        /// client.
        /// </summary>
        public IPagamentoOnlineApiClient PagamentoOnlineApiClient
        {
            get
            {
                if (_iPagamentoOnlineApiClient == null)
                    _iPagamentoOnlineApiClient = new PagamentoOnlineApiClient();
                return _iPagamentoOnlineApiClient;
            }

        }

        private IAgendamentosApiClient _iAgendamentosApiClient;
        public IAgendamentosApiClient AgendamentosApiClient
        {
            get
            {
                if (_iAgendamentosApiClient == null)
                    _iAgendamentosApiClient = new AgendamentosApiClient();
                return _iAgendamentosApiClient;
            }
        }

        public PagamentoOnlinePresenter(IPagamentoOnlineActivity _iPagamentoOnlineActivity)
        {
            this._iPagamentoOnlineActivity = _iPagamentoOnlineActivity;
        }

        /// <summary>
        /// On success the loader closes and the screen stays open. A null result, a null or empty
        /// service list, or any exception goes through MostrarError, which also closes the
        /// activity. HTTP errors show the exception message, and validation errors show the first
        /// error's message.
        /// </summary>
        public async Task ObterDadosParaPagamentoDeServicos(FiltroParaObterDadosDePagamentoDTO filtro)
        {
            try
            {
                var retorno = await AgendamentosApiClient.ObterDetalheServicosPorAgendamentos(filtro);

                if (retorno != null && retorno.Servicos != null && retorno.Servicos.Count > 0)
                {
                    _iPagamentoOnlineActivity.InserirServicosDoAgendamento(retorno);

                    // ToList on a null card collection throws, which ends in the generic error
                    // path after the services were already shown.
                    _iPagamentoOnlineActivity.InserirCartoes(retorno.CartoesDeCreditoCadastrados.ToList());

                    _iPagamentoOnlineActivity.FecharLoad();
                }
                else
                    MostrarError(Mensagens.ErroGenerico);
            }
            catch(Flurl.Http.FlurlHttpException ex)
            {
                MostrarError(ex.Message);
            }
            catch(ValidationException ex)
            {
                MostrarError(ex.Erros.First().Mensagem);
            }
            catch (Exception)
            {
                MostrarError(Mensagens.ErroGenerico);
            }
        }

        /// <summary>
        /// Failures here show a message but, unlike the loading method, never close the activity.
        /// The finally block closes the loader on every path, so some paths close it twice.
        /// </summary>
        public async Task RealizarPagamento(DadosParaPagamentoDeServicosDTO dadoPagamento, CartaoDeCreditoDTO cartaoSelecionado, FiltroParaObterDadosDePagamentoDTO filtro)
        {
            try
            {
                _iPagamentoOnlineActivity.AbrirLoad();

                var servicosAPagar = CompletarServicosAPagar(dadoPagamento);

                // Each service contributes one appointment id, so a service list with duplicate
                // appointments sends duplicate ids.
                var idAgendamentos = servicosAPagar.Select(x => x.IdAgendamento).ToList();

                // The total uses the per-service price chosen by CompletarServicosAPagar. With one
                // service discounted from 50 to 40 with active benefits and another whose benefits
                // expired at 30, the total is 40 + 30 = 70.
                var valorTotalAPagar = servicosAPagar.Select(x => x.Preco).Sum();

                // First throws on an empty service list, and that exception is caught by the
                // generic handler.
                var dataDoPrimeiroServico = dadoPagamento.Servicos.Select(x => x.Data).First();

                var novoPagamentoOnline = new NovoPagamentoOnlineDTO()
                {
                    AgendamentosSendoPago = idAgendamentos,
                    IdCartao = cartaoSelecionado.IdCartao,
                    ValorTotal = valorTotalAPagar,
                    BeneficiosDisponiveis = dadoPagamento.BeneficiosDisponiveis,
                    FiltroPagamento = filtro
                };

                var pagamentoRealizado = await PagamentoOnlineApiClient.RealizarPagamentoOnline(novoPagamentoOnline);

                // Counts as paid only when Resultado exists and reports PagamentoRealizado.
                // Otherwise a non-empty server message is shown, or else the generic message.
                if (pagamentoRealizado != null && pagamentoRealizado.Resultado != null && pagamentoRealizado.Resultado.PagamentoRealizado)
                {
                    // The establishment name comes from the first service. The card is identified
                    // only by its last digits and brand.
                    var dadosRetorno = new DadosParaConfirmacaoDoPagamentoDTO()
                    {
                        InformacoesDoPagamentoOnline = pagamentoRealizado.Resultado,
                        Valor = valorTotalAPagar,
                        NomeEstabelecimento = dadoPagamento.Servicos[0].NomeEstabelecimento,
                        NumeroCartao = cartaoSelecionado.UltimosDigitos,
                        OperadoraDoCartao = cartaoSelecionado.Bandeira
                    };

                    _iPagamentoOnlineActivity.PagamentoRealizado(dadosRetorno);
                }
                else if(pagamentoRealizado != null && !string.IsNullOrEmpty(pagamentoRealizado.MensagemDeErro))
                    MostrarError(pagamentoRealizado.MensagemDeErro);
                else MostrarError(Mensagens.ErroGenerico);
            }
            catch (ValidationException ex)
            {
                // Only the first validation error is used. A Codigo of exactly 0 routes to the
                // activity's dedicated processing-failure handler. A null or any other code shows
                // that error's message and leaves the screen open.
                var erroInterno = ex.Erros.Select(x => x.Codigo).First();

                var erroCompleto = ex.Erros.Select(x => x.Mensagem).First();

                if (erroInterno.HasValue && erroInterno.Value == 0)
                    _iPagamentoOnlineActivity.ErroNoProcessamentoDoPagamento();

                else
                {
                    _iPagamentoOnlineActivity.FecharLoad();

                    _iPagamentoOnlineActivity.MostrarMensagem(erroCompleto);
                }
            }
            catch (Exception)
            {
                _iPagamentoOnlineActivity.MostrarMensagem(Mensagens.ErroGenerico);
            }
            finally
            {
                _iPagamentoOnlineActivity.FecharLoad();
            }
        }

        /// <summary>
        /// Multiplies by 100 and truncates toward zero, so 12.345 gives 1234 and -0.019 gives -1.
        /// Returns 0 when the decimal's string form does not parse as a double. Values above the
        /// int range throw OverflowException.
        /// </summary>
        private int ConverterValorParaCentavos(decimal valorTotalComDesconto)
        {
            double valor = 0;

            int valorPorCentavos = 0;

            if (Double.TryParse(valorTotalComDesconto.ToString(), out valor))
                valorPorCentavos = (int)(valorTotalComDesconto * 100);

            return valorPorCentavos;
        }

        /// <summary>
        /// Builds one item per service, each with quantity 1. ValorComDesconto is used only when
        /// DataExpiracaoBeneficios is later than the local current time and the discount has a
        /// value. In every other case ValorOriginal is used, even if a discount value exists.
        /// </summary>
        private List<DadosDoItemPorPagarDTO> CompletarServicosAPagar(DadosParaPagamentoDeServicosDTO servicos)
        {
            var servicosAPagar = new List<DadosDoItemPorPagarDTO>();

            foreach (var servico in servicos.Servicos.ToList())
            {
                if (servico.DataExpiracaoBeneficios > DateTime.Now)
                {
                    if (servico.ValorComDesconto != null)
                    {
                        DadosDoItemPorPagarDTO itemProdutoVenda = new DadosDoItemPorPagarDTO
                        {
                            IdAgendamento = servico.IdAgendamento,
                            IdServico = servico.IdServicoEstabelecimento.ToString(),
                            Preco = servico.ValorComDesconto.Value,
                            Quantidade = 1,
                            Servico = true,
                            NomeServico = servico.NomeServico
                        };

                        servicosAPagar.Add(itemProdutoVenda);
                    }
                    else
                    {
                        DadosDoItemPorPagarDTO itemProdutoVenda = new DadosDoItemPorPagarDTO
                        {
                            IdAgendamento = servico.IdAgendamento,
                            IdServico = servico.IdServicoEstabelecimento.ToString(),
                            Preco = servico.ValorOriginal,
                            Quantidade = 1,
                            Servico = true,
                            NomeServico = servico.NomeServico
                        };

                        servicosAPagar.Add(itemProdutoVenda);
                    }
                }
                else
                {
                    DadosDoItemPorPagarDTO itemProdutoVenda = new DadosDoItemPorPagarDTO
                    {
                        IdAgendamento = servico.IdAgendamento,
                        IdServico = servico.IdServicoEstabelecimento.ToString(),
                        Preco = servico.ValorOriginal,
                        Quantidade = 1,
                        Servico = true,
                        NomeServico = servico.NomeServico
                    };

                    servicosAPagar.Add(itemProdutoVenda);
                }
            }

            return servicosAPagar;
        }

        /// <summary>
        /// Closes the loader before showing the message, then closes the activity. This makes every
        /// failure that passes through here end the screen.
        /// </summary>
        private void MostrarError(string erro)
        {
            _iPagamentoOnlineActivity.FecharLoad();

            _iPagamentoOnlineActivity.MostrarMensagem(erro);

            _iPagamentoOnlineActivity.FecharActivity();
        }
    }
}
