/*
 * Pairs an establishment with the list of its professionals, for reviews made through an
 * appointment.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class DadosEstabelecimentoParaAvaliacaoPorAgendamento
    {
        public Estabelecimento Estabelecimento { get; set; }
        public List<ProfissionalEstabelecimento> ListaProfissionalEstabelecimento { get; set; }
    }
}
