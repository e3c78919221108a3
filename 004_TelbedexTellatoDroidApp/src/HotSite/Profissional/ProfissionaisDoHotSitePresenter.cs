/*
 * Loads an establishment's professionals and shows a notice when there are none. Otherwise it also
 * fetches the establishment so the fragment knows whether professionals may be rated. It keeps the
 * list it hands to the fragment and updates that list when a favourite mark is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.Profissionais.Api;

namespace Telbedex.Tellato.Droid.App.HotSite.Profissional
{
    public class ProfissionaisDoHotSitePresenter : IProfissionaisDoHotSitePresenter
    {
        private readonly IProfissionaisDoHotSiteFragment view;
        private List<ProfissionalEstabelecimento> profissionais = new List<ProfissionalEstabelecimento>();

        public ProfissionaisDoHotSitePresenter(IProfissionaisDoHotSiteFragment view)
        {
            this.view = view;
        }

        public async void RecuperarListaDeProfissionaisDoEstabelecimento(int idDoEstabelecimento)
        {
            try
            {
                var cliente = new EstabelecimentosApiClient();
                profissionais = (await cliente.ObterProfissionaisDeEstabelecimento(idDoEstabelecimento)).ToList();
                // An empty list stops here, so the establishment is requested only when there are
                // rows to build.
                if (!profissionais.Any())
                {
                    view.ExibirErro(Mensagens.Hotsite.NenhumProfissionalEncontrado);
                    return;
                }
                var estabelecimento = await cliente.ObterDadosDeEstabelecimento(idDoEstabelecimento);
                view.ConstruirListaDeProfissionaisDoEstabelecimento(profissionais, estabelecimento.Configuracoes.PermiteAvaliarProfissionais);
            }
            catch (Exception)
            {
                view.ExibirErro(Mensagens.ErroGenerico);
            }
        }

        /// <summary>
        /// A guest is asked to sign in and the row goes back to its mark.
        /// </summary>
        public async Task MarcarOuDesmarcarProfissionalFavorito(int idDoProfissional, bool ehFavorito, int position)
        {
            // Only a signed-in user reaches the API, and the model changes only after that call
            // returns; a throwing call skips AtualizarItem and goes to the row's click handler,
            // which flips the box back.
            if (Usuario.Usuario.Logado)
            {
                await new ProfissionaisApiClient().MarcarOuDesmarcarComoFavorito(idDoProfissional, ehFavorito);
                profissionais[position].Favorito = ehFavorito;
            }
            else
                view.ExibirErro(Mensagens.EfetueLoginParaMarcarComoFavorito);
            // Runs on both paths that do not throw, so the check matches the model; for example, a
            // guest who ticks a box sees it unticked again.
            view.AtualizarItem(position);
        }
    }
}
