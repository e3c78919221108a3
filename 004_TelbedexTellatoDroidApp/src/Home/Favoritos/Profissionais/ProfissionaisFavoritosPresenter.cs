/*
 * Loads the user's favourite professionals ten at a time. Every loaded item is also kept in a list
 * whose order matches the adapter's rows, so a row position leads straight to its item. The page
 * number and the end flag are kept between calls, so each call to
 * ObterProfissionaisFavoritosPaginado asks for the next page until a short one arrives. A mark or
 * unmark goes to the back end first, and then the row is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Profissionais.Api;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Profissionais
{
    /// <summary>
    /// Pages through the signed-in user's favourite professionals and marks or unmarks them.
    /// </summary>
    public class ProfissionaisFavoritosPresenter : IProfissionaisFavoritosPresenter
    {
        private const int QuantidadeDeRegistros = 10;

        private readonly IProfissionaisFavoritosFragment view;
        private readonly IProfissionaisApiClient profissionaisApiClient = new ProfissionaisApiClient();
        /// <summary>
        /// Mirror of the rows. Each page is appended here in the same order it is handed to the
        /// view, so index n in this list is row n.
        /// </summary>
        private readonly List<ProfissionalEstabelecimentoEDadosDoEstabelecimento> profissionais = new List<ProfissionalEstabelecimentoEDadosDoEstabelecimento>();
        private int pagina = 1;
        /// <summary>
        /// Set by a short page. After that, calls only remove the paging spinner.
        /// </summary>
        private bool acabou;

        public ProfissionaisFavoritosPresenter(IProfissionaisFavoritosFragment view)
        {
            this.view = view;
        }

        public async Task ObterProfissionaisFavoritosPaginado()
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
                var favoritos = (await profissionaisApiClient.ObterProfissionalFavorito(new RequisicaoPaginada { Pagina = pagina, QuantidadeDeRegistros = QuantidadeDeRegistros })).ToList();
                // A reply of fewer than ten, such as 4 or 0, is the last page.
                acabou = favoritos.Count < QuantidadeDeRegistros;
                if (pagina == 1 && !favoritos.Any())
                    view.ExibirMensagemDeNenhumProfissionalEncontrado(Mensagens.Main.NenhumProfissionalFavoritoEncontrado);
                // The counter moves only after a reply, so a failure asks for the same page on the
                // next scroll.
                pagina++;
                profissionais.AddRange(favoritos);
                view.MontarProfissionaisFavoritosPaginado(favoritos);
            }
            catch (Exception)
            {
                view.ExibirAlertaDaApi(Mensagens.ErroGenerico);
            }
        }

        /// <summary>
        /// The row shows the mark as the back end keeps it: the new one, or the old one after a failure.
        /// </summary>
        public async Task FavoritarProfissional(int idDoProfissionalNoEstabelecimento, bool ehFavorito, int position)
        {
            try
            {
                await profissionaisApiClient.MarcarOuDesmarcarComoFavorito(idDoProfissionalNoEstabelecimento, ehFavorito);
                // Stored only on success. After a failure the item keeps its old mark, and the
                // redraw below brings the check back to it.
                profissionais[position].Favorito = ehFavorito;
            }
            catch (Exception)
            {
                view.ExibirAlertaDaApi(Mensagens.ErroGenerico);
            }
            view.AtualizarItemClicado(position);
        }
    }
}
