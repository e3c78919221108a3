/*
 * Loads the service categories for the home screen and sets a chosen point as the place to search.
 * Both methods report back only through the home activity's interface.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.Servicos.Api;

namespace Telbedex.Tellato.Droid.App.Home
{
    public class HomePresenter : IHomePresenter
    {
        private readonly IHomeActivity homeActivity;
        private IServicosApiClient servicosApiClient;

        public HomePresenter(IHomeActivity homeActivity)
        {
            this.homeActivity = homeActivity;
        }

        /// <summary>
        /// Created on first use, then reused for later calls.
        /// </summary>
        private IServicosApiClient ServicosApiClient => servicosApiClient ?? (servicosApiClient = new ServicosApiClient());

        public async Task ObterCategoriasDeServicos()
        {
            try
            {
                homeActivity.ExibirLoadCategoriaDeServico();
                homeActivity.CarregaListaDeCategoriasDeServico(await ServicosApiClient.ObterCategoriasParaBusca());
            }
            catch (ValidationException e)
            {
                // A validation failure shows the message of its first error, and any other failure
                // shows the generic one.
                homeActivity.ExibirMensagem(e.Erros.First().Mensagem);
            }
            catch (Exception)
            {
                homeActivity.ExibirMensagem(Mensagens.ErroGenerico);
            }
            finally
            {
                // The categories' spinner is hidden after success and after either failure.
                homeActivity.OcultarLoadCategoriaDeServico();
            }
        }

        /// <summary>
        /// Selects the point as the place to search in, then goes to the results.
        /// </summary>
        public void BuscarEndereco(string textoParaBusca, double latitude, double longitude)
        {
            // A blank label is refused before anything is selected, so the current place to search
            // stays as it was.
            if (string.IsNullOrWhiteSpace(textoParaBusca))
            {
                homeActivity.ExibirMensagem(Mensagens.HomeTab.NenhumTextoDigitadoNaBusca);
                return;
            }

            // The point becomes the current place with the Atual type before the results open, so
            // the results search around it.
            Localizacao.Current.Selecionar(latitude, longitude, textoParaBusca, TipoLocalizacao.Atual);
            homeActivity.IrParaResultadoDaBuscaPorEstabelecimentosEhAlterarTextoDoBuscarEm();
        }
    }
}
