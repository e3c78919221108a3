/*
 * Fetches an establishment's photos for the carousel and sends favourite marks to the back end.
 * Each call makes its own API client, and results and errors go back through the fragment's
 * interface.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Estabelecimentos.Api;

namespace Telbedex.Tellato.Droid.App.HotSite.CarouselFotosEstabelecimento
{
    public class CarouselDeFotosDoEstabelecimentoPresenter : ICarouselDeFotosDoEstabelecimentoPresenter
    {
        private readonly ICarouselDeFotosDoEstabelecimentoFragment view;

        public CarouselDeFotosDoEstabelecimentoPresenter(ICarouselDeFotosDoEstabelecimentoFragment view)
        {
            this.view = view;
        }

        public async Task ObterFotosDoEstabelecimento(int idDoEstabelecimento)
        {
            try
            {
                view.AbrirPopupCarregando();
                // The photos are requested at the size that DimensaoBaseService gives. Only their
                // URLs reach the view, in the order received.
                var fotos = await new EstabelecimentosApiClient().ObterFotosDeEstabelecimento(idDoEstabelecimento, TellatoApp.DimensaoBaseService.ObterValor());
                view.ConstruirCarrosselDeFotos(fotos.Select(foto => foto.Url).ToList());
            }
            catch (Exception)
            {
                view.ErroAoObterFotosDoEstabelecimento(Mensagens.ErroGenerico);
            }
            finally
            {
                // The dialog closes after both success and failure.
                view.FecharPopupCarregando();
            }
        }

        /// <summary>
        /// A guest is asked to sign in; a mark that the back end refuses is undone.
        /// </summary>
        public async void MarcarOuDesmarcarEstabelecimentoFavorito(int id, bool ehFavorito)
        {
            // A guest's tap has already checked the box, so it is cleared again after the sign-in
            // message.
            if (!Usuario.Usuario.Logado)
            {
                view.ExibirErro(Mensagens.EfetueLoginParaMarcarComoFavorito);
                view.DesmarcarCheckDeFavorito();
                return;
            }

            try
            {
                await new EstabelecimentosApiClient().MarcarOuDesmarcarComoFavorito(id, ehFavorito);
            }
            catch (Exception)
            {
                view.ExibirErro(Mensagens.ErroGenerico);
                // Only a failed mark clears the check.
                if (ehFavorito)
                    view.DesmarcarCheckDeFavorito();
            }
        }
    }
}
