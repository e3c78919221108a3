/*
 * Takes a CEP typed on the screen, strips its mask and stores it in the shared BuscaDeEndereco
 * state, then asks the fragment to open the results screen. The fragment given at construction
 * receives every UI call. An empty CEP, or any exception while storing it, shows a not-found
 * message instead of navigating.
 */
using Android.Util;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.External;
using Telbedex.Tellato.External.Api;
using System;

namespace Telbedex.Tellato.App.BuscarEndereco.Cep
{
    class BuscaDeEnderecoPorCepPresenter : IBuscaDeEnderecoPorCepPresenter
    {
        private IBuscaDeEnderecoPorCepFragment iBuscaDeEnderecoPorCepFragment;

        private ILocalizacaoApiClient _localizacaoClient;
        /// <summary>
        /// Creates the client on first read and reuses that instance afterwards.
        /// </summary>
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

        public BuscaDeEnderecoPorCepPresenter(IBuscaDeEnderecoPorCepFragment ibuscaDeEnderecoPorCepFragment)
        {
            this.iBuscaDeEnderecoPorCepFragment = ibuscaDeEnderecoPorCepFragment;
        }

        public void BuscarPorCep(string cep)
        {
            try
            {
                this.iBuscaDeEnderecoPorCepFragment.InicializarLoading();

                if (!string.IsNullOrEmpty(cep))
                {
                    // The unmasked value stored here is what the results presenter later reads to
                    // decide that the search is by CEP.
                    Enderecos.BuscaDeEndereco.Current.DefinirCEP(Mascara.Unmask(cep));
                    this.iBuscaDeEnderecoPorCepFragment.NavegarParaResultadoDaBuscaPorEndereco();
                }
                else
                {
                    this.iBuscaDeEnderecoPorCepFragment.ExibirMensagem("CEP não encontrado!");
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is logged, under a tag shared with the results presenter.
                Log.Error("BuscaDeEnderecoPresenter", "Erro ao Setar o CEP", e.StackTrace);
                this.iBuscaDeEnderecoPorCepFragment.ExibirMensagem("CEP não encontrado!");
            }
        }

    }
}
