/*
 * Loads the user's favourite establishments ten at a time for the places tab, and sends marks and
 * unmarks to the back end. The page number and the end flag are kept between calls, so each call
 * to ObterEstabelecimentosFavoritosPaginado asks for the next page until a short page arrives. A
 * new presenter starts again from page one. Every failure ends in the generic alert on the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares
{
    /// <summary>
    /// Pages through the signed-in user's favourite places and unmarks them.
    /// </summary>
    public class LugaresFavoritosPresenter : ILugaresFavoritosPresenter
    {
        /// <summary>
        /// Page size. A page shorter than this is taken as the last one.
        /// </summary>
        private const int QuantidadeDeRegistros = 10;

        private readonly ILugaresFavoritosFragment view;
        private readonly IEstabelecimentosApiClient estabelecimentosApiClient = new EstabelecimentosApiClient();
        /// <summary>
        /// Next page to ask for, starting at 1. It moves on only after a reply has arrived, so a
        /// failed call asks for the same page again.
        /// </summary>
        private int pagina = 1;
        /// <summary>
        /// Set once a page comes back short. After that, calls only remove the paging spinner and
        /// make no request.
        /// </summary>
        private bool acabou;

        public LugaresFavoritosPresenter(ILugaresFavoritosFragment view)
        {
            this.view = view;
        }

        public async Task ObterEstabelecimentosFavoritosPaginado()
        {
            if (!Usuario.Usuario.Logado)
            {
                view.ExibirAlertaDaApi(Mensagens.Main.EfetueLoginParaVisualizarOsFavoritos);
                return;
            }
            if (acabou)
            {
                view.RemoverLoadingPaginador();
                return;
            }

            try
            {
                if (pagina == 1)
                    view.AbrirPopupCarregando();
                var favoritos = (await estabelecimentosApiClient.ObterEstabelecimentosFavoritos(new RequisicaoPaginada { Pagina = pagina, QuantidadeDeRegistros = QuantidadeDeRegistros })).ToList();
                // With ten per page, a reply of 10 leaves more to ask for, while a reply of 7 or 0
                // ends the list.
                acabou = favoritos.Count < QuantidadeDeRegistros;
                if (pagina == 1 && !favoritos.Any())
                    view.ExibirAlertaDaApi(Mensagens.Main.NenhumEstabelecimentoFavoritoEncontrado);
                pagina++;

                // A favourite carries the same fields as a search result, so it is read as one.
                var lugares = JsonConvert.DeserializeObject<List<EstabelecimentoPesquisa>>(JsonConvert.SerializeObject(favoritos));
                // Every row in this tab is a favourite, so each item is marked as one before it
                // reaches the view.
                lugares.ForEach(l => l.Favorito = true);
                view.MontarEstabelecimentosFavoritosPaginado(lugares);
            }
            catch (Exception)
            {
                view.ExibirAlertaDaApi(Mensagens.ErroGenerico);
            }
        }

        public async Task MarcarOuDesmarcarEstabelecimentoFavorito(int id, bool ehFavorito, int position)
        {
            try
            {
                await estabelecimentosApiClient.MarcarOuDesmarcarComoFavorito(id, ehFavorito);
                // On success a mark only refreshes the row's check, while an unmark takes the row
                // out of the list.
                if (ehFavorito)
                    view.AtualizarCheckBox(position);
                else
                    view.RemoverEstabelecimento(position);
            }
            catch (Exception)
            {
                view.AtualizarCheckBox(position);
                view.ExibirAlertaDaApi(Mensagens.ErroGenerico);
            }
        }
    }
}
