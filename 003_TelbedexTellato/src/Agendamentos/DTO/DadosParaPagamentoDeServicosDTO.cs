/*
 * Payment data read by ObterDetalheServicosPorAgendamentos: establishment, benefits, saved cards,
 * totals, services and the card used last.
 */
using Telbedex.Tellato.PagamentoOnline.DTO;
using System.Collections.Generic;

namespace Telbedex.Tellato.Agendamentos.DTO
{
    public class DadosParaPagamentoDeServicosDTO
    {
        public DadosParaPagamentoDeServicosDTO()
        {
            // Only Servicos is preset to an empty list; CartoesDeCreditoCadastrados and the object
            // properties start null.
            Servicos = new List<ServicoParaPagamentoDTO>();
        }

        public int IdEstabelecimento { get; set; }
        public BeneficiosPagamentoOnlineDTO Beneficios { get; set; }
        public List<CartaoDeCreditoDTO> CartoesDeCreditoCadastrados { get; set; }
        public ValorPagamentoDTO Valores { get; set; }
        public List<ServicoParaPagamentoDTO> Servicos { get; set; }
        public UltimaTransacaoRealizadaDTO UltimaTransacaoRealizada { get; set; }
        public bool BeneficiosDisponiveis { get; set; }
    }

    public class UltimaTransacaoRealizadaDTO
    {
        public int IdCartao { get; set; }
    }
}
