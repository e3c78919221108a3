/*
 * Fetches history pages for an establishment and hands them to the fragment through
 * IHistoricoFragment. It remembers the last page it loaded, asks for the next one ten records at a
 * time, and turns empty results and exceptions into loader and message calls on the fragment.
 */
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.ProgramaDeFidelidade.Api;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Historico
{
    class HistoricoPresenter : IHistoricoPresenter
    {
        IHistoricoFragment _ihistoricoFragment;
        IProgramaDeFidelidadeApiClient _iProgramaDeFidelidadeApiClient;
        /// <summary>
        /// Last page fetched successfully; 0 means none yet.
        /// </summary>
        private int paginaAtual = 0;

        public IProgramaDeFidelidadeApiClient ProgramaDeFidelidadeApiClient
        {
            // Creates the API client on first use and reuses it afterwards.
            get
            {
                if (_iProgramaDeFidelidadeApiClient == null)
                    _iProgramaDeFidelidadeApiClient = new ProgramaDeFidelidadeApiClient();

                return _iProgramaDeFidelidadeApiClient;
            }
        }

        public HistoricoPresenter(IHistoricoFragment iHistoricoFragment)
        {
            _ihistoricoFragment = iHistoricoFragment;            
        }

        public async Task ObterHistoricosPorPaginaAsync(int idEstabelecimento)
        {
            try
            {
                // Requests paginaAtual + 1 before advancing: from 0 it asks for page 1 with size
                // 10, and the counter becomes 1 only after the await returns.
                var historicos = await ProgramaDeFidelidadeApiClient.ObterHistoricoDeMovimentacoesNoEstabelecimento(idEstabelecimento, paginaAtual + 1, 10);

                // Not reached when the call throws, so the next call asks for the same page again.
                paginaAtual = paginaAtual + 1;

                if(historicos != null && historicos.Count() > 0)
                    _ihistoricoFragment.InserirEventos(historicos);
                else
                {
                    // The "no history" message appears only when the very first page is empty.
                    // An empty later page only closes the loading footer.
                    if (paginaAtual == 1)
                    {
                        _ihistoricoFragment.FecharLoad();
                        _ihistoricoFragment.ExibirMensagem(Mensagens.ProgramaFidelidade.NenhumHistoricoEncontrado);
                    }
                    else
                        _ihistoricoFragment.FecharLoad();
                }
            }
            catch (Exception)
            {
                // On an exception the loader is closed and the generic error is shown.
                _ihistoricoFragment.FecharLoad();
                _ihistoricoFragment.ExibirMensagem(Mensagens.ErroGenerico);
            }
        }
    }
}
