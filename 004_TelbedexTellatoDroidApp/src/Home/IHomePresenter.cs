/*
 * Home presenter contract: awaitable category loading, and an address search built from text plus
 * coordinates.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.Home
{
    public interface IHomePresenter
    {
	    Task ObterCategoriasDeServicos();
	    void BuscarEndereco(string textoParaBusca, double latitude, double longitude);
    }
}
