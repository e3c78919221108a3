/*
 * View contract for an establishment hot-site screen: it sets the toolbar name, shows loading and
 * errors, and manages the rate button. That button can be shown or hidden, built from a review
 * text and a star total, or built in a not-enough-reviews form from a single text.
 */
namespace Telbedex.Tellato.Droid.App.HotSite
{
    public interface IHotSiteActivity
    {
        void ExibirErro(string mensagem);
        void ConstruirNomeDoEstabelecimentoNaToolBar(string nome);
        void ConstruirBtnDeAvaliarEstabelecimento(string avaliacoes, int totalEstrelas);
        void AbrirViewDeCarregamento();
        void FecharViewDeCarregamento();
        void OcultarBtnDeAvaliarEstabelecimento();
        void ExibirBtnDeAvaliarEstabelecimento();
        void ConstruirBtnDeSemAvaliacoesSuficientes(string semAvaliacoesSuficientes);
        /// <summary>
        /// The tabs, once the establishment's settings that switch its features are known.
        /// </summary>
        void ConstruirAbas(Telbedex.Tellato.Estabelecimentos.ConfiguracoesDoEstabelecimento configuracoes);
    }
}
