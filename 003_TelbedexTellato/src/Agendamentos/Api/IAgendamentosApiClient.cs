/*
 * Contract that AgendamentosApiClient implements for listing, fetching, saving and cancelling
 * bookings and for reading payment data. In that implementation, save, cancel and payment-data
 * calls can raise ValidationException.
 */
using Telbedex.Tellato.Agendamentos.DTO;
using Telbedex.Tellato.Agendamentos.Models;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Agendamentos.Api
{
    public interface IAgendamentosApiClient
    {
        Task<PaginaDeAgendamentos> ObterAgendamentos(RequisicaoPaginada paginacao, bool antigos);
        Task<PaginaDeAgendamentos> ObterAgendamentoPorId(int idAgendamento);
        Task<StatusAgendamento> SalvarNovoAgendamento(AgendamentoModel novoAgendamento, int idFranquia);
        Task<AgendamentoStatus> CancelarAgendamento(int idAgendamento, AgendamentoCancelar cancelarAgendamento);
        Task<DadosParaPagamentoDeServicosDTO> ObterDetalheServicosPorAgendamentos(FiltroParaObterDadosDePagamentoDTO filtro);
    }
}
