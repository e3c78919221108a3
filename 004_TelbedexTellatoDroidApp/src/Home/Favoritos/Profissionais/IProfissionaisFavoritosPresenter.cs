/*
 * Awaitable presenter calls for favorite professionals: paged loading, and favoriting keyed by the
 * professional-in-establishment id, the new state and the list position.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Profissionais
{
    public interface IProfissionaisFavoritosPresenter
    {
        Task ObterProfissionaisFavoritosPaginado();
        Task FavoritarProfissional(int idDoProfissionalNoEstabelecimento, bool ehFavorito, int position);
    }
}
