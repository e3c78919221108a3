/*
 * Payment totals; the discounted total is nullable, while the original is a plain decimal.
 */
namespace Telbedex.Tellato.Agendamentos.DTO
{
    public class ValorPagamentoDTO
    {
        public decimal TotalOriginal { get; set; }

        public decimal? TotalComDesconto { get; set; }
    }
}
