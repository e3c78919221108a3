/*
 * A named position, as returned by the lookups of LocalizacaoApiClient.
 */
namespace Telbedex.Tellato.External
{
    public class ResultadoBuscaLocalizacao
    {
        public string Nome { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
