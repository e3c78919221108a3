/*
 * Presenter contract for the professionals tab: void list loading, and an awaitable favorite
 * toggle that carries the id, the new state and the row position.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.HotSite.Profissional
{
    public interface IProfissionaisDoHotSitePresenter
    {        
        void RecuperarListaDeProfissionaisDoEstabelecimento(int idDoEstabelecimento);
        Task MarcarOuDesmarcarProfissionalFavorito(int idDoProfissional, bool ehFavorito, int position);
    }
}
