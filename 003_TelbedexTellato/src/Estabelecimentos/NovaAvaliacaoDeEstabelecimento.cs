/*
 * Data for a new establishment review: score, optional IdHorario and text.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class NovaAvaliacaoDeEstabelecimento
    {
        public int Avaliacao { get; set; }

        public int? IdHorario { get; set; }

        public string TextoAvaliacao { get; set; }
    }
}
