/*
 * Information-tab presenter contract with one void load by establishment id.
 */
namespace Telbedex.Tellato.Droid.App.HotSite.Informacao
{
    public interface IInformacoesDoHotSitePresenter
    {
        void  ObterInformacoes(int idDoEstabelecimento);
    }
}
