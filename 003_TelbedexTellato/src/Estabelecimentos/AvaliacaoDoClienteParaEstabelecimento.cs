/*
 * Carries the score and text a customer gives an establishment.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class AvaliacaoDoClienteParaEstabelecimento
    {
        public int Avaliacao { get; set; }
        public string TextoAvaliacao { get; set; }
    }
}
