/*
 * Services presenter contract: an awaitable load that takes only an establishment id and no page.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos
{
    interface IServicosPresenter
    {
        Task ObterServicosPaginadosAsync(int idEstabelecimento);
    }
}
