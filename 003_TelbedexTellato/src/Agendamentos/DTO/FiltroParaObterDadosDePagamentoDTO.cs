/*
 * Filter for payment data: by booking id, or else by establishment plus date.
 */
using System;

namespace Telbedex.Tellato.Agendamentos.DTO
{
    public class FiltroParaObterDadosDePagamentoDTO
    {
        public int? IdAgendamento { get; set; }
        public int? IdEstabelecimento { get; set; }
        public DateTime? DataAgendamento { get; set; }
    }
}
