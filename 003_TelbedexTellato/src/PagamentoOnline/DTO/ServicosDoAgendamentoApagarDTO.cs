using System;

namespace Telbedex.Tellato.PagamentoOnline.DTO
{
    /// <summary>
    /// One pending service, with its price before and after the benefit discount.
    /// </summary>
    public class ServicosDoAgendamentoApagarDTO
    {
        /// <summary>
        /// / Campo que guarda o Id do serviço;
        /// </summary>
        public int IdServico { get; set; }
        /// <summary>
        /// / Campo que guarda o nome do serviço;
        /// </summary>
        public string NomeServico { get; set; }
        /// <summary>
        /// / Campo que guarda o valor original do serviço;
        /// </summary>
        public decimal ValorOriginal { get; set; }
        /// <summary>
        /// / Campo que guarda o valor com desconto do serviço;
        /// </summary>
        public decimal ValorComDesconto { get; set; }
        /// <summary>
        /// / Campo que guarda a data do serviço;
        /// </summary>
        public DateTime Data { get; set; }
        /// <summary>
        /// / Campo que guarda o Id do agendamento;
        /// </summary>
        public int IdAgendamento { get; set; }
        /// <summary>
        /// / Campo que guarda o nome do Estabelecimento;
        /// </summary>
        public string NomeEstabelecimento { get; set; }
        /// <summary>
        /// / Campo que guarda o percentual de desconto benefício;
        /// </summary>
        public decimal Percentual { get; set; }
        /// <summary>
        /// / Campo que guarda os pontos que podem ser ganhos;
        /// </summary>
        public int Pontos { get; set; }
    }
}
