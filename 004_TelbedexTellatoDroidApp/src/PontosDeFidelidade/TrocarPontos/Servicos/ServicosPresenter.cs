/*
 * Requests pages of services that can be redeemed at an establishment, keeping its own page
 * counter, and reports each outcome to the fragment given to the constructor. Each call asks for
 * the page after the last one that returned without error. A non-empty result goes to
 * InserirServicos, an empty first page goes to ConstruirSemPontos, and an exception closes the
 * loading view.
 */
using System;
using Android.Views;
using Telbedex.Tellato.ProgramaDeFidelidade.Api;
using Telbedex.Tellato.ProgramaDeFidelidade.Filtro;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos
{
    class ServicosPresenter : IServicosPresenter
    {
        private IServicosFragment _iservicosFragment;
        IProgramaDeFidelidadeApiClient _iProgramaDeFidelidadeApiClient;
        /// <summary>
        /// Starts at 0, so the first request asks for page 1.
        /// </summary>
        private int paginaAtual;

        public IProgramaDeFidelidadeApiClient ProgramaDeFidelidadeApiClient
        {
            get
            {
                if (_iProgramaDeFidelidadeApiClient == null)
                {
                    _iProgramaDeFidelidadeApiClient = new ProgramaDeFidelidadeApiClient();
                }
                return _iProgramaDeFidelidadeApiClient;
            }
        }

        public ServicosPresenter(IServicosFragment iservicosFragment)
        {
            _iservicosFragment = iservicosFragment;
        }

        public async Task ObterServicosPaginadosAsync(int idEstabelecimento)
        {
            var filtro = new FiltroResgateDeItensNoEstabelecimento { IdEstabelecimento = idEstabelecimento, Pagina = paginaAtual + 1 };
            try
            {
                var result = await ProgramaDeFidelidadeApiClient.ListarServicosQuePossuemResgateHabilitadoNoEstabelecimento(filtro);

                // Advanced only after the call returns, so a request that throws is retried with
                // the same page number on the next call.
                paginaAtual++;

                if (result != null && result.TotalRegistros > 0)
                {
                    _iservicosFragment.InserirServicos(result);
                    return;
                }
                if (filtro.Pagina == 1)
                {
                    _iservicosFragment.ConstruirSemPontos();
                }
            }
            catch (Exception)
            {
                _iservicosFragment.FecharLoad();
            }
            
        }
    }
}
