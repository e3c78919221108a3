/*
 * Status with id, description and colour, returned when a booking is cancelled.
 */
namespace Telbedex.Tellato.Agendamentos
{
    public class AgendamentoStatus
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public string Cor { get; set; }        
    }
}
