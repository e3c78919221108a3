/*
 * Awaitable presenter calls for favorite places: paged loading, and a favorite toggle that takes
 * the id, the new state and the list position.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares
{
    public interface ILugaresFavoritosPresenter
    {
        Task ObterEstabelecimentosFavoritosPaginado();
        Task MarcarOuDesmarcarEstabelecimentoFavorito(int id, bool ehFavorito, int position);
    }
}
