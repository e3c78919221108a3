/*
 * Describes an establishment where the client holds loyalty points: its id, name, photo, optional
 * coordinates, address, point balance, points due to expire and weekday availability.
 */
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;

namespace Telbedex.Tellato.ProgramaDeFidelidade
{
    public class EstabelecimentoComPontosFidelidade
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string UrlFoto { get; set; }
        public int SaldoDePontos { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string Endereco { get; set; }
        public PontosAExpirarEmDiasDoClienteDTO PontosAExpirar { get; set; }
        public DisponibilidadeDTO Disponibilidade { get; set; }
    }
}
