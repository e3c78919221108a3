/*
 * Status that SalvarNovoAgendamento returns: id, description and colour, plus online payment
 * details and the booking id.
 */
using System;

namespace Telbedex.Tellato.Agendamentos
{
    public class StatusAgendamento
    {        
        public int Id { get; set; }
        public string Descricao { get; set; }
        public string Cor { get; set; }        
        public InformacoesDoPagamentoOnline InformacoesDePagamento { get; set; }
        public int IdAgendamento { get; set; }

    }
    /// <summary>
    /// Whether online payment is allowed, a message about it, and an optional expiry for the
    /// benefits.
    /// </summary>
    public class InformacoesDoPagamentoOnline
    {
        public bool PermitePagarOnline { get; set; }
        public string MensagemPagamentoOnline { get; set; }
        public DateTime? DataExpiracaoBeneficios { get; set; }        
    }
}
