/*
 * Reads notifications page by page, by default page 1 with 10 records, and creates establishment
 * notifications.
 */
using Telbedex.Tellato.Notificacoes.Models;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Notificacoes.Api
{
    public interface INotificacoesApiClient
    {
        Task<PaginaDeNotificacoes> ObterNotificacoes(int pagina = 1, int quantidadeDeRegistros = 10);

        Task CriarNotificacaoEstabelecimento(NotificacaoEstabelecimento notificacaoEstabelecimento);
    }
}
