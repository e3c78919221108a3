/*
 * Submits a NovoPagamentoOnlineDTO and returns the RetornoDoPagamentoOnline wrapped in an
 * Envelope.
 */
using Telbedex.Tellato.PagamentoOnline.DTO;
using Telbedex.Tellato.PagamentoOnline.Model;
using System.Threading.Tasks;

namespace Telbedex.Tellato.PagamentoOnline.Api
{
    public interface IPagamentoOnlineApiClient
    {
        Task<Envelope<RetornoDoPagamentoOnline>> RealizarPagamentoOnline(NovoPagamentoOnlineDTO NovoPagamento);
    }
}
