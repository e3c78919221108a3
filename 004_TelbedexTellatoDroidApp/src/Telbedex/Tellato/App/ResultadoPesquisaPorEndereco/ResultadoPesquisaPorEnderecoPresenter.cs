/*
 * Loads address candidates for the search saved in the shared BuscaDeEndereco state, shows their
 * names, and turns the one the user picks into the selected location.
 * RecuperarResultadoDaPesquisaPorTipoDeEndereco picks a CEP or text search through
 * ObterTipoDeLocalizacao and fills the candidate list field. SetarEnderecoSelecionado matches the
 * picked name against that same list, so it only finds something after a successful load.
 * ObterCoordenadasEVoltar uses the candidate's coordinates or a fresh text lookup, records them in
 * Localizacao.Current and clears the saved CEP and street. Both public methods are async void, so
 * each catches its own exceptions.
 */
using Android.Util;
using System;
using System.Linq;
using System.Collections.Generic;
using Telbedex.Tellato.External;
using Telbedex.Tellato.External.Api;
using Telbedex.Tellato.Enderecos;

namespace Telbedex.Tellato.App.ResultadoPesquisaPorEndereco
{
    class ResultadoPesquisaPorEnderecoPresenter : IResultadoPesquisaPorEnderecoPresenter
    {
        private IResultadoPesquisaPorEnderecoActivity _iResultadoPesquisaPorEnderecoActivity;
        /// <summary>
        /// Holds the candidates added by every load; selection searches it by name.
        /// </summary>
        private List<ResultadoBuscaLocalizacao> listaResultadoBuscaLocalizacao;

        private ILocalizacaoApiClient _localizacaoClient;
        private ILocalizacaoApiClient LocalizacaoApiClient
        {
            get
            {
                if (_localizacaoClient == null)
                {
                    _localizacaoClient = new LocalizacaoApiClient();
                }
                return _localizacaoClient;
            }
        }

        public ResultadoPesquisaPorEnderecoPresenter(IResultadoPesquisaPorEnderecoActivity resultadoDaBuscaPorEnderecoActivity)
        {
            this._iResultadoPesquisaPorEnderecoActivity = resultadoDaBuscaPorEnderecoActivity;
            this.listaResultadoBuscaLocalizacao = new List<ResultadoBuscaLocalizacao>();
        }

        /// <summary>
        /// A CEP takes priority over a street: if both are set, the result is PorCep, and NoMapa is
        /// returned only when both are null or empty.
        /// </summary>
        private TipoLocalizacao ObterTipoDeLocalizacao()
        {
            var tipoLocal = TipoLocalizacao.NoMapa;

            if (!string.IsNullOrEmpty(BuscaDeEndereco.Current.CEP))
                tipoLocal = TipoLocalizacao.PorCep;

            else if (!string.IsNullOrEmpty(BuscaDeEndereco.Current.Logradouro))
                tipoLocal = TipoLocalizacao.PorLogradouro;
            else
                tipoLocal = TipoLocalizacao.NoMapa;

            return tipoLocal;
        }

        public async void RecuperarResultadoDaPesquisaPorTipoDeEndereco()
        {
            try
            {
                this._iResultadoPesquisaPorEnderecoActivity.AbrirPopupCarregando();

                // Any type other than PorCep, including NoMapa, goes to the text search.
                if (TipoLocalizacao.PorCep.Equals(ObterTipoDeLocalizacao()))
                {
                    var resultado = await this.LocalizacaoApiClient.BuscarLocalizacaoPorCEP(BuscaDeEndereco.Current.CEP);

                    if (resultado != null)
                        this.listaResultadoBuscaLocalizacao.Add(resultado);
                }
                else
                {
                    var resultados = await this.LocalizacaoApiClient.BuscarPorTexto(TextoParaBuscaDeCoordenadas.DeBairroOuLogradouro(BuscaDeEndereco.Current.Logradouro, BuscaDeEndereco.Current.Cidade, BuscaDeEndereco.Current.SiglaUf));

                    // A null result makes AddRange throw, which lands in the catch below.
                    this.listaResultadoBuscaLocalizacao.AddRange(resultados);
                }

                // Throwing here sends an empty search through the same catch, which shows the
                // error and closes the popup.
                if (!this.listaResultadoBuscaLocalizacao.Any())
                {
                    throw new Exception("Nenhum endereço encontrado.");
                }

                this._iResultadoPesquisaPorEnderecoActivity.ConstruirListaDeEnderecosPesquisados(ConverteResultadoDaBuscaPorListaDeString(this.listaResultadoBuscaLocalizacao));
            }
            catch (Exception e)
            {
                Log.Error("BuscaDeEnderecoPresenter", "Erro ao Setar o CEP", e.StackTrace);

                // The loading popup is closed here only on failure; on success the screen closes it
                // when it builds the list.
                this._iResultadoPesquisaPorEnderecoActivity.ExibirErro("Nenhum endereço encontrado.");

                this._iResultadoPesquisaPorEnderecoActivity.FecharPopupCarregando();
            }
        }

        private IList<string> ConverteResultadoDaBuscaPorListaDeString(List<ResultadoBuscaLocalizacao> resultadoBuscaLocalizacao)
        {
            return resultadoBuscaLocalizacao.Select(endereco => endereco.Nome).ToList();
        }

        public async void SetarEnderecoSelecionado(string enderecoEscolhido)
        {
            try
            {
                this._iResultadoPesquisaPorEnderecoActivity.AbrirPopupCarregando();
                // Names are the only link between the shown list and the data: with duplicate
                // names the first match wins, and a null Nome throws and is caught below.
                var enderecoSelecionado = this.listaResultadoBuscaLocalizacao.Where(x => x.Nome.Equals(enderecoEscolhido)).FirstOrDefault();

                if (enderecoSelecionado != null)
                {
                    await this.ObterCoordenadasEVoltar(enderecoSelecionado.Nome, enderecoSelecionado.Latitude, enderecoSelecionado.Longitude);
                }
            }
            catch (Exception e)
            {
                Log.Error("ResultadoPesquisaPorEnderecoPresenter", "Erro ao setar o endereço selecionado", e.StackTrace);
            }

            // Runs after both success and failure, so the popup is closed even when no name
            // matched.
            this._iResultadoPesquisaPorEnderecoActivity.FecharPopupCarregando();
        }

        private async System.Threading.Tasks.Task ObterCoordenadasEVoltar(string textoParaBusca, double latitude, double longitude)
       {
            double latitudeSelecionada = 0;
            double longitudeSelecionada = 0;

            // A zero on either axis counts as missing: latitude -23.5 with longitude 0 still
            // triggers the lookup.
            if(latitude != 0 && longitude != 0)
            {
                latitudeSelecionada = latitude;
                longitudeSelecionada = longitude;
            }
            else
            {
                List<ResultadoBuscaLocalizacao> resultadoBuscaLocalizacaos = await this.LocalizacaoApiClient.BuscarLocalizacao(textoParaBusca);

                // Only the first lookup result is used, and it is ignored if it also has a zero
                // coordinate.
                if (resultadoBuscaLocalizacaos.Any())
                {
                    var resultado = resultadoBuscaLocalizacaos.First();

                    if (resultado.Latitude != 0 && resultado.Longitude != 0)
                    {
                        latitudeSelecionada = resultado.Latitude;
                        longitudeSelecionada = resultado.Longitude;
                    }
                }
            }

            if(latitudeSelecionada != 0 && longitudeSelecionada != 0)
            {
                // ObterTipoDeLocalizacao is read before the CEP and street are cleared below;
                // after clearing it would always return NoMapa.
                Localizacao.Current.Selecionar(latitudeSelecionada,longitudeSelecionada, textoParaBusca, ObterTipoDeLocalizacao());
                // Clearing both fields lets the next search start from empty state.
                BuscaDeEndereco.Current.DefinirLogradouro(string.Empty);
                BuscaDeEndereco.Current.DefinirCEP(string.Empty);
                this._iResultadoPesquisaPorEnderecoActivity.IrParaResultadoDaBuscaPorEstabelecimentosEhAlterarTextoDoBuscarEm();
            }
            else
            {
                this._iResultadoPesquisaPorEnderecoActivity.ExibirErro("Ocorreu um erro ao obter informações do local selecionado.");
            }

            // This also runs on the error path, so the popup closes whichever message was shown.
            this._iResultadoPesquisaPorEnderecoActivity.FecharPopupCarregando();
        }
    }
}
