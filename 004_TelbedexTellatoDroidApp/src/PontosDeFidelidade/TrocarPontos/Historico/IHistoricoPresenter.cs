/*
 * History presenter contract: an awaitable paged load that takes only an establishment id.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Historico
{
    interface IHistoricoPresenter
    {
        Task ObterHistoricosPorPaginaAsync(int idEstabelecimento);
    }
}
