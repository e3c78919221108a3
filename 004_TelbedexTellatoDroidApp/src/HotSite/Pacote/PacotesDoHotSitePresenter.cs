/*
 * Fetches an establishment's packages and tells the fragment either to list them or, when the
 * result is empty, to show the no-packages message. The fragment's query flag is raised before the
 * request and lowered in the finally block together with closing the loading dialog, so it is
 * cleared even when the request fails.
 */
using System;
using System.Linq;
using Telbedex.Tellato.Estabelecimentos.Api;

namespace Telbedex.Tellato.Droid.App.HotSite.Pacote
{
    public class PacotesDoHotSitePresenter : IPacotesDoHotSitePresenter
    {
        private readonly IPacotesDoHotSiteFragment view;

        public PacotesDoHotSitePresenter(IPacotesDoHotSiteFragment view)
        {
            this.view = view;
        }

        public async void RecuperarPacotesPorEstabelecimento(int idDoEstabelecimento)
        {
            try
            {
                view.ConsultandoApi(true);
                view.AbrirLoad();
                // Materialised once so that Any and the fragment both work on the same list.
                var pacotes = (await new EstabelecimentosApiClient().ObterPacotesDeServicoDeEstabelecimento(idDoEstabelecimento)).ToList();
                if (pacotes.Any())
                    view.ConstruirListaDePacotesDoEstabelecimento(pacotes);
                else
                    view.ExibirMensagemDeNenhumPacoteEncontrado(Mensagens.Hotsite.NenhumPacoteEncontrado);
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico);
            }
            finally
            {
                view.FecharLoad();
                view.ConsultandoApi(false);
            }
        }
    }
}
