/*
 * Package presenter contract: one void fetch of packages by establishment id.
 */
namespace Telbedex.Tellato.Droid.App.HotSite.Pacote
{
    public interface IPacotesDoHotSitePresenter
    {
        void RecuperarPacotesPorEstabelecimento(int idDoEstabelecimento);
    }
}
