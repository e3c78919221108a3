/*
 * Reschedule input; CriarReagendamento reads Hora and Comentarios from it.
 */
using System;

namespace Telbedex.Tellato.Agendamentos.Models
{
    public class DadosDoReagendamentoModel
    {
        public DateTime Hora { get; set; }
        public int IdProfissional { get; set; }
        public string Comentarios { get; set; }
    }
}
