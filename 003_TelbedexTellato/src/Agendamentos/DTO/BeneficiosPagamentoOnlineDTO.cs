/*
 * Online payment benefits; both loyalty points and discount percentage may be null.
 */
namespace Telbedex.Tellato.Agendamentos.DTO
{
    public class BeneficiosPagamentoOnlineDTO
    {
        public int? PontosNoProgramaDeFidelidade { get; set; }

        public decimal? PercentualDescontoPorServico { get; set; }
    }
}
