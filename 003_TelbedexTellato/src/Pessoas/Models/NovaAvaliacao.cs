/*
 * Data for a new establishment rating: the establishment's id and name, a numeric score and
 * free-text comments.
 */
namespace Telbedex.Tellato.Pessoas.Models
{
    public class NovaAvaliacao
    {
        public int IdEstabelecimento { get; set; }

        public string NomeEstabelecimento { get; set; }

        public int Avaliacao { get; set; }

        public string Comentarios { get; set; }
    }
}
