using Telbedex.Tellato.Agendamentos.DTO;
using System.Collections.Generic;

namespace Telbedex.Tellato.PagamentoOnline.DTO
{
    /// <summary>
    /// Request body for paying bookings with a stored card.
    /// </summary>
    public class NovoPagamentoOnlineDTO
    {
        /// <summary>
        /// Campo que guarda as informações necessárias para fazer o pagamento;
        /// </summary>
        public FiltroParaObterDadosDePagamentoDTO FiltroPagamento { get; set; }
        /// <summary>
        /// Campo que guarda o Id do cartão de crédito a ser utilizado no pagamento;
        /// </summary>
        public int IdCartao { get; set; }
        /// <summary>
        /// Campo que guarda o valor total a ser pago;
        /// </summary>
        public decimal ValorTotal { get; set; }
        /// <summary>
        /// Campo que guarda os IDs dos agendamentos;
        /// </summary>
        public List<int> AgendamentosSendoPago { get; set; }
        /// <summary>
        /// Campo que indica se a quantidade de serviços beneficiados é maior que zero;
        /// </summary>
        public bool BeneficiosDisponiveis { get; set; }
    }
}
