/*
 * Establishment id, name and address text carried by AgendamentoModel.
 */
using Telbedex.Tellato.Enderecos;

namespace Telbedex.Tellato.Agendamentos.Models
{
    public class DadosDoEstabelecimentoModel
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string Endereco { get; set; }
    }
}
