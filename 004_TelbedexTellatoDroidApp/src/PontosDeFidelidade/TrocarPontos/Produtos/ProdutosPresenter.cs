/*
 * Asks the loyalty API for one page of products that can be redeemed at an establishment and hands
 * the outcome to the fragment passed into the constructor. The caller chooses the page number. A
 * non-empty result goes to InserirProdutos, an empty first page switches to the no-points view,
 * and an empty later page only closes the loading indicator.
 */
using Android.Views;
using Telbedex.Tellato.ProgramaDeFidelidade.Api;
using Telbedex.Tellato.ProgramaDeFidelidade.Filtro;
using System;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Produtos
{
    class ProdutosPresenter : IProdutosPresenter
    {
        private IProdutosFragment _iProdutosFragment;
        IProgramaDeFidelidadeApiClient _iProgramaDeFidelidadeApiClient;

        public ProdutosPresenter(IProdutosFragment produtosFragment)
        {
            _iProdutosFragment = produtosFragment;
        }

        /// <summary>
        /// Creates the API client on first read and reuses it for every later request from this
        /// presenter.
        /// </summary>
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

        public async Task ObterProdutosPaginadosAsync(int idEstabelecimento, int pagina)
        {
            var filtro = new FiltroResgateDeItensNoEstabelecimento { IdEstabelecimento = idEstabelecimento, Pagina = pagina };
            try
            {
                var result = await ProgramaDeFidelidadeApiClient.ListarProdutosQuePossuemResgateHabilitadoNoEstabelecimento(filtro);

                // A null result and one with TotalRegistros of zero are handled the same way, as
                // no data.
                if (result != null && result.TotalRegistros > 0)
                {
                    _iProdutosFragment.InserirProdutos(result);
                    return;
                }
                if (filtro.Pagina == 1)
                {
                    _iProdutosFragment.ConstruirSemPontos();
                }
                else
                {
                    _iProdutosFragment.FecharLoad();
                }
            }
            catch (Exception)
            {
                // No caller awaits this task, so a failure is shown here; the message closes the
                // loading too.
                _iProdutosFragment.ExibirMensagem(Mensagens.ErroGenerico);
            }

        }
    }
}
