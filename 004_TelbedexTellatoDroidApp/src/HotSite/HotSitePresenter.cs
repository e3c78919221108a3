/*
 * Loads one establishment through the API client and drives the hot-site screen from it: the
 * toolbar name, the tabs built from its settings, either a rating summary or a not-enough-ratings
 * notice, and whether the rate button is visible. The establishment is kept in a field so the
 * share text can be built later; until a load succeeds that text is empty. The loading view opens
 * before the request and closes in every outcome, and a not-found error and any other failure each
 * get their own message.
 */
using System;
using Telbedex.Tellato.Api.Exceptions;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;

namespace Telbedex.Tellato.Droid.App.HotSite
{
    public class HotSitePresenter : IHotSitePresenter
    {
        /// <summary>
        /// Fewer ratings than this are not shown as an average.
        /// </summary>
        private const int MinimoDeAvaliacoes = 1;

        private readonly IHotSiteActivity view;
        private Estabelecimento estabelecimento;

        public HotSitePresenter(IHotSiteActivity view)
        {
            this.view = view;
        }

        public async void ObterDadosDoHotSiteEstabelecimento(int idDoEstabelecimento)
        {
            try
            {
                view.AbrirViewDeCarregamento();
                estabelecimento = await new EstabelecimentosApiClient().ObterDadosDeEstabelecimento(idDoEstabelecimento);
                view.ConstruirNomeDoEstabelecimentoNaToolBar(estabelecimento.Nome);
                view.ConstruirAbas(estabelecimento.Configuracoes);
                // The summary needs both enough ratings and the setting that shows them; the label
                // uses the plural only above one, so 1 gives "1 avaliação" and 3 gives "3
                // avaliações".
                if (estabelecimento.TotalAvaliacoes >= MinimoDeAvaliacoes && estabelecimento.Configuracoes.ExibeAvaliacoesEstabelecimento)
                    view.ConstruirBtnDeAvaliarEstabelecimento(string.Format(estabelecimento.TotalAvaliacoes > 1 ? "{0} avaliações" : "{0} avaliação", estabelecimento.TotalAvaliacoes), estabelecimento.TotalEstrelas);
                else
                    view.ConstruirBtnDeSemAvaliacoesSuficientes(Mensagens.Hotsite.SemAvaliacoesSuficientes);
                if (estabelecimento.Configuracoes.PermiteAvaliarEstabelecimento && Usuario.Usuario.Logado)
                    view.ExibirBtnDeAvaliarEstabelecimento();
                else
                    view.OcultarBtnDeAvaliarEstabelecimento();
            }
            catch (NotFoundException)
            {
                view.ExibirErro(Mensagens.EstabelecimentoNaoEncontrado);
            }
            catch (Exception)
            {
                view.ExibirErro(Mensagens.ErroGenerico);
            }
            finally
            {
                view.FecharViewDeCarregamento();
            }
        }

        public string ObterTextoParaEnviarAoCampartilhar()
        {
            // Trim drops the space left at the end when the hotsite URL is null, so the text then
            // ends with the address.
            return estabelecimento == null ? string.Empty : $"Conheça {estabelecimento.Nome}: {estabelecimento.Endereco} {estabelecimento.UrlHotsite}".Trim();
        }
    }
}
