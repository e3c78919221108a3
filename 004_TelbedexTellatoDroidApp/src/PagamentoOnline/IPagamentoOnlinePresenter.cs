/*
 * Online-payment presenter contract: load payment data from a filter, and pay with payment data, a
 * chosen card and a filter; both calls can be awaited.
 */
using Telbedex.Tellato.Agendamentos.DTO;
using Telbedex.Tellato.PagamentoOnline.DTO;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline
{
    interface IPagamentoOnlinePresenter
    {
        Task ObterDadosParaPagamentoDeServicos(FiltroParaObterDadosDePagamentoDTO filtro);
        Task RealizarPagamento(DadosParaPagamentoDeServicosDTO dadoPagamento, CartaoDeCreditoDTO cartaoSelecionado, FiltroParaObterDadosDePagamentoDTO filtro);
    }
}
