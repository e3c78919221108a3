/*
 * Hot-site presenter contract: load the data by establishment id and return the text to share.
 */
namespace Telbedex.Tellato.Droid.App.HotSite
{
    public interface IHotSitePresenter
    {
        void ObterDadosDoHotSiteEstabelecimento(int idDoEstabelecimento);
        string ObterTextoParaEnviarAoCampartilhar();
    }
}
