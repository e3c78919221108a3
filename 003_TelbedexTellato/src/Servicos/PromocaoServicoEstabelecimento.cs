/*
 * Holds a service promotion's promotional and regular prices, discount percentage, validity date
 * and an integer weekday.
 */
using System;

namespace Telbedex.Tellato.Servicos
{
    public class PromocaoServicoEstabelecimento
    {
        public decimal? PrecoPromocional { get; set; }
        public decimal? PrecoSemPromocao { get; set; }
        public int? PercentualDesconto { get; set; }
        public DateTime? ValidadeValor { get; set; }
        public int DiaSemana { get; set; }
    }
}
