/*
 * Professional entry for rating, filled by EstabelecimentoService from the API's professional id,
 * name and photo.
 */
namespace Telbedex.Tellato.Pessoas.Models
{
    public class ProfissionalParaAvaliacao
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string UrlFoto { get; set; }
    }
}
