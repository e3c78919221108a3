/*
 * A selected service's id and name, with the TipoAgendamento under which it was chosen.
 */
using Telbedex.Tellato.Agendamentos.Enums;

namespace Telbedex.Tellato.Agendamentos.Models
{
    public class ServicoSelecionadoModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public TipoAgendamento TipoDeSelecao { get; set; }
    }
}
