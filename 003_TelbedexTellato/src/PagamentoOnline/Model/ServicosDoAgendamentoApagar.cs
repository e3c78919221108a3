using Telbedex.Tellato.Agendamentos;
using Telbedex.Tellato.PagamentoOnline.DTO;
using System.Collections.Generic;

namespace Telbedex.Tellato.PagamentoOnline.Model
{
    /// <summary>
    /// Data for the screen that pays pending services of a booking.
    /// </summary>
    public class ServicosDoAgendamentoApagar
    {
        /// <summary>
        /// Fills every reference property so the screen can bind without null checks.
        /// </summary>
        public ServicosDoAgendamentoApagar()
        {
            Agendamento = new Agendamento();
            CartoesDeCredito = new List<CartaoDeCreditoDTO>();
            ValoresDoServicosApagar = new ValoresDoServicosApagarDTO();
        }

        /// <summary>
        /// / Campo que guarda o id do estabelecimento;
        /// </summary>
        public int IdEstabelecimento { get; set; }
        /// <summary>
        /// / Campo que guarda a quantidade de pontos que poderão ser ganhos;
        /// </summary>
        public int Ponto { get; set; }
        /// <summary>
        /// / Campo que guarda o valor de desconto benefício;
        /// </summary>
        public decimal Desconto { get; set; }
        /// <summary>
        /// Campo que guarda os dados do agendamento;
        /// </summary>
        public Agendamento Agendamento { get; set; }
        /// <summary>
        /// Campo que guarda os cartões de crédito cadastrados;
        /// </summary>
        public List<CartaoDeCreditoDTO> CartoesDeCredito { get; set; }
        /// <summary>
        /// Campo que guarda os valores para exibição tela;
        /// </summary>
        public ValoresDoServicosApagarDTO ValoresDoServicosApagar { get; set; }
    }
}
