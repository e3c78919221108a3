/*
 * Carries a day count together with a point amount for a client's expiring points.
 */
namespace Telbedex.Tellato.ProgramaDeFidelidade.DTO
{
    public class PontosAExpirarEmDiasDoClienteDTO
    {
        public int Dias { get; set; }
        public int Pontos { get; set; }
    }
}
