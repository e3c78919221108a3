/*
 * Loads an establishment's services by category and tells the fragment either to build the list or
 * to show a message.
 */
using System;
using System.Linq;
using Telbedex.Tellato.Estabelecimentos.Api;

namespace Telbedex.Tellato.Droid.App.ServicoDoEstabelecimento
{
    public class ServicoDoEstabelecimentoPresenter : IServicoDoEstabelecimentoPresenter
    {
        private readonly IServicoDoEstabelecimentoFragment view;

        public ServicoDoEstabelecimentoPresenter(IServicoDoEstabelecimentoFragment view)
        {
            this.view = view;
        }

        public async void RecuperarServicosDeEstabelecimentoPorCategoria(int idEstabelecimento)
        {
            try
            {
                // The result is turned into a list once, so the emptiness test and the list handed
                // over use the same items. An empty result becomes the no-services message.
                var categorias = (await new EstabelecimentosApiClient().ObterServicosDeEstabelecimentoPorCategoria(idEstabelecimento)).ToList();
                if (categorias.Any())
                    view.ConstruirListaDeCategoriasComServicos(categorias);
                else
                    view.ExibirMensagem(Mensagens.Agendamentos.NenhumServicoEncontrado);
            }
            catch (Exception)
            {
                // Any failure, from the API call or from building the list, shows only the generic
                // message.
                view.ExibirMensagem(Mensagens.ErroGenerico);
            }
        }
    }
}
