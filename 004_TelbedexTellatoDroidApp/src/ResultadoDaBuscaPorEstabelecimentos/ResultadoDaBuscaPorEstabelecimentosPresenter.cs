/*
 * Runs a paged establishment search and reports every result, error and loading-popup change to an
 * activity interface. Each of three entry points builds a filter from typed text, a category id or
 * the chosen place. ConstroiFiltroPorTipoDePesquisa then pushes the filter's values to the screen,
 * loads the area and facility options, snapshots the filter and fetches page one. The screen
 * writes user choices back through the setters. RecuperarEstabelecimentosQuandoOhFiltroForAlterado
 * compares the live filter with the snapshot and restarts at page one only when they differ. Later
 * pages share one page counter and one more-records flag, and favorites and establishment details
 * are single API calls wrapped in the popup.
 */
using Telbedex.Tellato.Droid.Code;
using Telbedex.Tellato.Droid.Code.Core;
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.Servicos.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
    class ResultadoDaBuscaPorEstabelecimentosPresenter : IResultadoDaBuscaPorEstabelecimentosPresenter
    {
        /// <summary>
        /// Receives every outcome of this class; the presenter returns no values to its caller.
        /// </summary>
        private IResultadoDaBuscaPorEstabelecimentosActivity iResultadoDaBuscaPorEstabelecimentosActivity;

        private FiltroPesquisaEstabelecimento filtro =
            new FiltroParaPesquisaEstabelecimentos().RetornaFiltroELocalizacao();

        /// <summary>
        /// Area options as key and label pairs, kept so that SetAreaDaBuscaSelecionada can map a
        /// chosen label back to its key. It is null until the first filter build, so that method
        /// needs a search to have started.
        /// </summary>
        private List<KeyValuePair<int, string>> opcoesParaAreaDeBusca;
        /// <summary>
        /// The live filter that the setters edit. It is null until an entry point creates it, which
        /// is why each setter checks it first.
        /// </summary>
        private FiltroPesquisaEstabelecimento _filtroPesquisaEstabelecimento;
        /// <summary>
        /// Snapshot of the live filter taken when a search starts; FiltroFoiAlterado compares the
        /// live filter against it.
        /// </summary>
        private FiltroPesquisaEstabelecimento _filtroPesquisaEstabelecimentoInicial;
        /// <summary>
        /// Facilities as returned by the API, kept so that selected descriptions can be turned back
        /// into ids.
        /// </summary>
        private IEnumerable<Facilidade> listaDeFacilidadeDaApi;

        private IEstabelecimentosApiClient _estabelecimentosClient;
        /// <summary>
        /// Created on first use and reused afterwards; the services client below follows the same
        /// pattern.
        /// </summary>
        private IEstabelecimentosApiClient EstabelecimentosApiClient
        {
            get
            {
                if (_estabelecimentosClient == null)
                {
                    _estabelecimentosClient = new EstabelecimentosApiClient();
                }
                return _estabelecimentosClient;
            }
        }

        private IServicosApiClient _servicosClient;
        private IServicosApiClient ServicosApiClient
        {
            get
            {
                if (_servicosClient == null)
                {
                    _servicosClient = new ServicosApiClient();
                }
                return _servicosClient;
            }
        }

        /// <summary>
        /// Becomes false once a fetched page is empty, which blocks later page loads until
        /// something sets it back to true or a call passes isPesquisa.
        /// </summary>
        private bool _possuiMaisRegistros = true;
        /// <summary>
        /// The next page to request. It starts at 1 and rises after every successful fetch.
        /// </summary>
        private int _paginaAtual = 1;
        private int _registrosPorPagina = 10;

        public ResultadoDaBuscaPorEstabelecimentosPresenter(
            IResultadoDaBuscaPorEstabelecimentosActivity resultadoDaBuscaPorEstabalecimentosActivity)
        {
            iResultadoDaBuscaPorEstabelecimentosActivity = resultadoDaBuscaPorEstabalecimentosActivity;
        }

        /// <summary>
        /// Opens the loading popup before checking the text, so both branches below must close it
        /// or hand that job on.
        /// </summary>
        public void RecuperarEstabelecimentosPorTextoPesquisado(string textoPesquisado)
        {
            try
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.AbrirPopupCarregando();

                // Empty text searches nothing and closes the popup again.
                if (!string.IsNullOrEmpty(textoPesquisado))
                {
                    iResultadoDaBuscaPorEstabelecimentosActivity.ConstruirRecycle();

                    _filtroPesquisaEstabelecimento =
                        FiltroPesquisaEstabelecimento.CriarFiltroPorTexto(textoPesquisado);

                    // Passing true makes BuscarListaDeEstabelecimento fetch even when an earlier
                    // search left _possuiMaisRegistros false.
                    ConstroiFiltroPorTipoDePesquisa(true);
                }
                else
                {
                    iResultadoDaBuscaPorEstabelecimentosActivity.FecharPopupCarregando();
                }
            }
            catch (Exception ex)
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos(ex.Message);
                iResultadoDaBuscaPorEstabelecimentosActivity.FecharPopupCarregando();
            }
        }

        public void RecuperarEstabelecimentosPorCategoria(int idCategoria)
        {
            try
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.AbrirPopupCarregando();

                // For an id of zero or less nothing is searched, and the popup is closed again.
                if (idCategoria > 0)
                {
                    _filtroPesquisaEstabelecimento =
                        FiltroPesquisaEstabelecimento.CriarFiltroPorCategoria(idCategoria);

                    // Passing false means the first page is fetched only while
                    // _possuiMaisRegistros is still true.
                    ConstroiFiltroPorTipoDePesquisa(false);
                }
                else
                {
                    iResultadoDaBuscaPorEstabelecimentosActivity.FecharPopupCarregando();
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("ResultadoDaBuscaPorEstabelecimentosPresenter", "Erro ao recuperar o estabelecimento por categoria de serviço", ex.StackTrace);
                iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos(ex.Message);
            }
        }

        /// <summary>
        /// Takes no input to check. An HTTP failure from Flurl shows the generic message, while any
        /// other exception shows its own message.
        /// </summary>
        public void RecuperarEstabelecimentosPorLocalizacao()
        {
            try
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.AbrirPopupCarregando();

                _filtroPesquisaEstabelecimento =
                    FiltroPesquisaEstabelecimento
                        .CriarFiltroPorLocalSelecionado();

                ConstroiFiltroPorTipoDePesquisa(false);
            }
            catch (Flurl.Http.FlurlHttpException ex)
            {
                Android.Util.Log.Error("ResultadoDaBuscaPorEstabelecimentosPresenter", "Erro ao obter os resultados da pesquisa", ex.StackTrace);
                iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos(Mensagens.ErroGenerico);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("", "Erro ao recuperar os estabelecimentos por localização", ex.StackTrace);
                iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos(ex.Message);
            }
        }

        /// <summary>
        /// The steps run in this order: push prices, area options and flags to the screen, await
        /// the facility list, snapshot the filter, reset the page and fetch. The snapshot is taken
        /// after the facility await and before the fetch.
        /// </summary>
        private async void ConstroiFiltroPorTipoDePesquisa(bool isPequisa)
        {
            try
            {
                if (_filtroPesquisaEstabelecimento != null)
                {
                    iResultadoDaBuscaPorEstabelecimentosActivity.SetValorMinimoDoPreco(_filtroPesquisaEstabelecimento.PrecoInicial);
                    iResultadoDaBuscaPorEstabelecimentosActivity.SetValorMaximoDoPreco(_filtroPesquisaEstabelecimento.PrecoFinal);

                    // Also stores the area pairs in opcoesParaAreaDeBusca as a side effect.
                    var listaDeArea = RecuperarListaDeAreaKm();
                    iResultadoDaBuscaPorEstabelecimentosActivity.MontarListaDeAreaDeBuscaPorKm(listaDeArea);

                    iResultadoDaBuscaPorEstabelecimentosActivity.SetSomenteComDesconto(_filtroPesquisaEstabelecimento.SomenteComDesconto);
                    iResultadoDaBuscaPorEstabelecimentosActivity.SetSomenteComPagamentoOnline(_filtroPesquisaEstabelecimento.SomenteComPagamentoOnline);

                    // Never throws. A failed facility request yields an empty list, so the search
                    // still goes ahead.
                    var listaDeFacilidades = await RecuperarListadeFacilidades();
                    iResultadoDaBuscaPorEstabelecimentosActivity.MontarListaDeFacilidades(listaDeFacilidades);

                    CriarFiltroPesquisaInicial(_filtroPesquisaEstabelecimento);

                    // Only the page is reset here; _possuiMaisRegistros keeps its value, and
                    // isPequisa decides whether that value is overridden.
                    ResetarPaginaAtual();
                    BuscarListaDeEstabelecimento(_paginaAtual, isPequisa);
                }
                else
                {
                    iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos("Ocorreu um erro ao criar o filtro");
                }
            }
            catch (Exception ex)
            {
                // An async void method: a failure here is shown, it never reaches the callers.
                Android.Util.Log.Error("ResultadoDaBuscaPorEstabelecimentosPresenter", "Erro ao montar o filtro da pesquisa {0}", ex.StackTrace);
                iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos(Mensagens.ErroGenerico);
            }
        }

        /// <summary>
        /// Returns labels sorted by their keys. For example, pairs keyed 10, 5 and 20 produce the
        /// labels for 5, 10 and 20 in that order. The choices depend on Localizacao.Current.Tipo.
        /// </summary>
        private List<string> RecuperarListaDeAreaKm()
        {
            opcoesParaAreaDeBusca =
                OpcoesDeAreaDeBusca.ParaTipoLocalizacao(Localizacao.Current.Tipo);

            return
                opcoesParaAreaDeBusca.OrderBy(x => x.Key)
                    .Select(x => x.Value).ToList();
        }

        private async Task<List<string>> RecuperarListadeFacilidades()
        {
            try
            {
                // listaDeFacilidadeDaApi is assigned only when the call succeeds; if it throws,
                // the field keeps its previous value.
                listaDeFacilidadeDaApi = await EstabelecimentosApiClient.ObterFacilidadesDeEstabelecimentos();

                return listaDeFacilidadeDaApi.Select(x => x.Descricao).ToList();

            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// This is async void, so callers regain control at the first await, before the results
        /// arrive. When no request is made, only the paging loader is removed.
        /// </summary>
        private async void BuscarListaDeEstabelecimento(int paginaPesquisa, bool isPesquisa)
        {
            if (_possuiMaisRegistros || isPesquisa)
            {
                try
                {
                    bool pesquisaSemResultado = false;

                    // A ceiling of exactly 200 is cleared on the live filter before the request,
                    // so no upper price bound is sent. For example, a PrecoFinal of 200 becomes
                    // null, while 150 is sent as it is.
                    if (_filtroPesquisaEstabelecimento.PrecoFinal != null &&  new decimal(200).Equals((decimal)_filtroPesquisaEstabelecimento.PrecoFinal))
                    {
                        _filtroPesquisaEstabelecimento.PrecoFinal = null;
                    }

                    var estabelecimentos =
                        await EstabelecimentosApiClient.PesquisarEstabelecimentos(
                            new RequisicaoPaginada()
                            {
                                Pagina = paginaPesquisa,
                                QuantidadeDeRegistros = _registrosPorPagina
                            }, _filtroPesquisaEstabelecimento);

                    // _paginaAtual is read before it is incremented, so this flags an empty result
                    // only on page 1.
                    if (!estabelecimentos.Registros.Any() && _paginaAtual.Equals(1))
                    {
                        pesquisaSemResultado = true;
                    }

                    // The counter advances after every successful fetch, even an empty one. For
                    // example, page 1 with 10 records leaves the counter at 2 and the flag true.
                    // An empty page 3 leaves the counter at 4 and the flag false, and the loader
                    // is removed.
                    _paginaAtual++;
                    _possuiMaisRegistros = estabelecimentos.Registros.Any();

                    if (_possuiMaisRegistros)
                    {
                        iResultadoDaBuscaPorEstabelecimentosActivity.ConstroiEstabelecimentosPesquisados(estabelecimentos.Registros);
                    }
                    else
                    {
                        iResultadoDaBuscaPorEstabelecimentosActivity.RemoverLoadDePaginacao();

                        if (pesquisaSemResultado)
                        {
                            iResultadoDaBuscaPorEstabelecimentosActivity.ExibirMensagemEstabelecimentoNaoEncontrado();
                        }
                    }

                    if (1.Equals(_paginaAtual) && !_possuiMaisRegistros)
                    {
                        iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos(Mensagens.Main.NenhumEstabelecimentoEncontrado);
                    }
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("TRINKSAPP", "Erro ao consultar estabelecimentos, Message: {0}, StackTrace: {1}, InnerMessage: {2}, InnerTrace: {3}", ex.Message, ex.StackTrace, (ex.InnerException != null) ? ex.InnerException.Message : "null", (ex.InnerException != null) ? ex.InnerException.StackTrace : "null");
                    iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos(Mensagens.ErroGenerico);
                }
                finally
                {
                    iResultadoDaBuscaPorEstabelecimentosActivity.FecharPopupCarregando();
                }
            }
            else
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.RemoverLoadDePaginacao();
            }
        }

        /// <summary>
        /// Maps a label back to its int key. A label with no match gives the default key 0. This
        /// method needs opcoesParaAreaDeBusca to be filled by a filter build.
        /// </summary>
        public void SetAreaDaBuscaSelecionada(string areaSelecionada)
        {
            var areaKm =
                (from c in opcoesParaAreaDeBusca where c.Value.Equals(areaSelecionada) select c.Key)
                .FirstOrDefault();

            if (_filtroPesquisaEstabelecimento != null) _filtroPesquisaEstabelecimento.AreaDeBusca = areaKm;
        }

        /// <summary>
        /// These setters only edit the live filter. No search runs until
        /// RecuperarEstabelecimentosQuandoOhFiltroForAlterado is called.
        /// </summary>
        public void SetSomenteComDesconto(bool somenteComDesconto)
        {
            if (_filtroPesquisaEstabelecimento != null)
                _filtroPesquisaEstabelecimento.SomenteComDesconto = somenteComDesconto;
        }

        public void SetSomenteComPagamentoOnline(bool somenteComPagamentoOnline)
        {
            if (_filtroPesquisaEstabelecimento != null)
                _filtroPesquisaEstabelecimento.SomenteComPagamentoOnline = somenteComPagamentoOnline;
        }

        /// <summary>
        /// The price values are stored as given, with no check that the minimum stays at or below
        /// the maximum.
        /// </summary>
        public void SetPrecoMinimo(decimal precoMininoSelecionado)
        {
            if (_filtroPesquisaEstabelecimento != null)
                _filtroPesquisaEstabelecimento.PrecoInicial = precoMininoSelecionado;
        }

        public void SetPrecoMaximo(decimal precoMaximoSelecionado)
        {
            if (_filtroPesquisaEstabelecimento != null)
                _filtroPesquisaEstabelecimento.PrecoFinal = precoMaximoSelecionado;
        }

        /// <summary>
        /// Turns selected descriptions into facility ids, and descriptions with no match in the API
        /// list are dropped. A null or empty selection clears the ids. A non-empty selection needs
        /// listaDeFacilidadeDaApi to be set.
        /// </summary>
        public void SetFacilidadesSelecionadas(List<string> facilidadesSelecionadas)
        {
            if (_filtroPesquisaEstabelecimento != null)
            {
                if (facilidadesSelecionadas != null && facilidadesSelecionadas.Count > 0)
                {
                    _filtroPesquisaEstabelecimento.Facilidades = listaDeFacilidadeDaApi
                        .Where(f => facilidadesSelecionadas.Contains(f.Descricao))
                        .Select(x => x.Id).ToList();
                }
                else
                {
                    _filtroPesquisaEstabelecimento.Facilidades = new List<int>();
                }
            }
        }

        /// <summary>
        /// Pushes the count to the screen instead of returning it, and does nothing while no filter
        /// exists.
        /// </summary>
        public void GetNumeroDeFiltrosAplicados()
        {
            if (_filtroPesquisaEstabelecimento != null)
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.SetNumeroDeFiltrosAplicados(_filtroPesquisaEstabelecimento.NumeroDeFiltrosAplicados);
            }
        }

        /// <summary>
        /// When nothing differs from the snapshot, no popup is opened and no request is made.
        /// </summary>
        public void RecuperarEstabelecimentosQuandoOhFiltroForAlterado()
        {
            if (FiltroFoiAlterado())
            {
                // Resets both the flag and the page and then re-snapshots, so the next comparison
                // starts from the filter being searched now.
                _possuiMaisRegistros = true;
                ResetarPaginaAtual();
                CriarFiltroPesquisaInicial(_filtroPesquisaEstabelecimento);

                iResultadoDaBuscaPorEstabelecimentosActivity.AbrirPopupCarregando();
                BuscarListaDeEstabelecimento(_paginaAtual, false);
                // This runs once the fetch reaches its first await, before the results arrive.
                iResultadoDaBuscaPorEstabelecimentosActivity.ConstruirRecycle();
            }
        }

        /// <summary>
        /// Needs both filters and both Facilidades lists to be non-null. The checks go in order:
        /// area, facilities as sets, then each scalar field, and the first difference returns true.
        /// </summary>
        private bool FiltroFoiAlterado()
        {
            if (_filtroPesquisaEstabelecimento.AreaDeBusca != _filtroPesquisaEstabelecimentoInicial.AreaDeBusca)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.Facilidades.Any()
                || _filtroPesquisaEstabelecimentoInicial.Facilidades.Any())
            {
                // Counts as changed when either set holds an id the other lacks. Example: {1,2}
                // compared with {2,3} counts as changed, and so does {1} compared with {}.
                if (!_filtroPesquisaEstabelecimento.Facilidades
                    .All(f => _filtroPesquisaEstabelecimentoInicial.Facilidades.Contains(f))
                    || !_filtroPesquisaEstabelecimentoInicial.Facilidades
                    .All(f => _filtroPesquisaEstabelecimento.Facilidades.Contains(f)))
                {
                    return true;
                }
            }

            if (_filtroPesquisaEstabelecimento.IdCategoria != _filtroPesquisaEstabelecimentoInicial.IdCategoria)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.Latitude != _filtroPesquisaEstabelecimentoInicial.Latitude)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.Longitude != _filtroPesquisaEstabelecimentoInicial.Longitude)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.NomeDoEstabelecimentoOuServico != _filtroPesquisaEstabelecimentoInicial.NomeDoEstabelecimentoOuServico)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.NomeLocal != _filtroPesquisaEstabelecimentoInicial.NomeLocal)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.NumeroDeFiltrosAplicados != _filtroPesquisaEstabelecimentoInicial.NumeroDeFiltrosAplicados)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.Ordenacao != _filtroPesquisaEstabelecimentoInicial.Ordenacao)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.PrecoInicial != _filtroPesquisaEstabelecimentoInicial.PrecoInicial)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.PrecoFinal != _filtroPesquisaEstabelecimentoInicial.PrecoFinal)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.SomenteComDesconto != _filtroPesquisaEstabelecimentoInicial.SomenteComDesconto)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.SomenteComPagamentoOnline != _filtroPesquisaEstabelecimentoInicial.SomenteComPagamentoOnline)
            {
                return true;
            }
            else if (_filtroPesquisaEstabelecimento.TipoLocalizacao != _filtroPesquisaEstabelecimentoInicial.TipoLocalizacao)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the snapshot as a separate object field by field, starting from the text factory
        /// whatever the search type. NomeLocal and NumeroDeFiltrosAplicados are not set here, so
        /// they hold whatever the factory and the two Aplicar calls give them.
        /// </summary>
        private void CriarFiltroPesquisaInicial(FiltroPesquisaEstabelecimento filtro)
        {
            _filtroPesquisaEstabelecimentoInicial = FiltroPesquisaEstabelecimento.CriarFiltroPorTexto(filtro.NomeDoEstabelecimentoOuServico);
            _filtroPesquisaEstabelecimentoInicial.Latitude = filtro.Latitude;
            _filtroPesquisaEstabelecimentoInicial.Longitude = filtro.Longitude;
            _filtroPesquisaEstabelecimentoInicial.PrecoInicial = filtro.PrecoInicial;
            _filtroPesquisaEstabelecimentoInicial.PrecoFinal = filtro.PrecoFinal;
            _filtroPesquisaEstabelecimentoInicial.SomenteComDesconto = filtro.SomenteComDesconto;
            _filtroPesquisaEstabelecimentoInicial.SomenteComPagamentoOnline = filtro.SomenteComPagamentoOnline;
            _filtroPesquisaEstabelecimentoInicial.Ordenacao = filtro.Ordenacao;
            // Copies the ids into a new list, so later edits to the live filter's list do not
            // reach the snapshot.
            _filtroPesquisaEstabelecimentoInicial.Facilidades = new List<int>();
            _filtroPesquisaEstabelecimentoInicial.Facilidades.AddRange(filtro.Facilidades);
            _filtroPesquisaEstabelecimentoInicial.AreaDeBusca = filtro.AreaDeBusca;
            _filtroPesquisaEstabelecimentoInicial.AplicarTipoLocalizacao(filtro.TipoLocalizacao);
            _filtroPesquisaEstabelecimentoInicial.AplicarIdCategoria(filtro.IdCategoria);

        }

        /// <summary>
        /// On any failure, the screen shows the login-required message and unchecks the favorite at
        /// position, undoing the toggle. The popup closes in both outcomes.
        /// </summary>
        public async void MarcarOuDesmarcarEstabelecimentoFavorito(int id, bool ehFavorito, int position)
        {
            try
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.AbrirPopupCarregando();

                await EstabelecimentosApiClient.MarcarOuDesmarcarComoFavorito(id, ehFavorito);
            }
            catch (Exception)
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.ErroNoResultadoDaBuscaPorEstabelecimentos(Mensagens.EfetueLoginParaMarcarComoFavorito);
                iResultadoDaBuscaPorEstabelecimentosActivity.DesmarcarCheckDeFavorito(position);

            }
            finally
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.FecharPopupCarregando();
            }
        }

        /// <summary>
        /// Uses the current counter and passes false, so no more pages load once an empty page has
        /// cleared _possuiMaisRegistros.
        /// </summary>
        public void RecuperarMaisUmPaginaDeEstabelecimentos()
        {
            BuscarListaDeEstabelecimento(_paginaAtual, false);
        }

        /// <summary>
        /// Resets only the page; the more-records flag is left as it is.
        /// </summary>
        public void ResetarPaginaAtual()
        {
            _paginaAtual = 1;
        }

        /// <summary>
        /// A failure is only logged, so the screen keeps its current data. The popup closes in both
        /// outcomes.
        /// </summary>
        public async void ObterDadosDeEstabelecimento(int idEstabelecimento)
        {
            iResultadoDaBuscaPorEstabelecimentosActivity.AbrirPopupCarregando();

            try
            {
                var estabelecimento = await EstabelecimentosApiClient.ObterDadosDeEstabelecimento(idEstabelecimento);

                iResultadoDaBuscaPorEstabelecimentosActivity.AtualizarEstabelecimento(estabelecimento);
            }
            catch (Exception ex)
            {

                Android.Util.Log.Error("", "Ocorreu um erro ao obter o estabelecimento", ex.StackTrace);
            }
            finally
            {
                iResultadoDaBuscaPorEstabelecimentosActivity.FecharPopupCarregando();
            }
        }
    }
}
