/*
 * Loyalty presenter contract with one awaitable load of establishments.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade
{
    public interface IPontosDeFidelidadePresenter
    {
        Task ObterEstabelecimentosAsync();
    }
}
