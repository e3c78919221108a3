/*
 * Professional id and name carried by AgendamentoModel.
 */
namespace Telbedex.Tellato.Agendamentos.Models
{
    public class DadosDoProfissionalModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }

    }
}
