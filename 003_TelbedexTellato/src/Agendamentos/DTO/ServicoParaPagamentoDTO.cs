/*
 * One service line to pay: original and optional discounted price, discount percentage, booking,
 * establishment and benefit expiry.
 */
using System;

namespace Telbedex.Tellato.Agendamentos.DTO
{
    public class ServicoParaPagamentoDTO
    {
        public int IdServicoEstabelecimento { get; set; }

        public string NomeServico { get; set; }

        public decimal ValorOriginal { get; set; }

        public decimal? ValorComDesconto { get; set; }

        public DateTime Data { get; set; }

        public int IdAgendamento { get; set; }

        public string NomeEstabelecimento { get; set; }

        public decimal? PercentualDeDesconto { get; set; }

        /// <summary>
        /// Not nullable, unlike InformacoesDoPagamentoOnline.DataExpiracaoBeneficios.
        /// </summary>
        public DateTime DataExpiracaoBeneficios { get; set; }
    }
}
