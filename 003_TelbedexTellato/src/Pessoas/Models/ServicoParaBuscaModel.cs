/*
 * Search category with an id, a display name and an icon key, as ServicoService supplies.
 */
namespace Telbedex.Tellato.Pessoas.Models
{
    public class ServicoParaBuscaModel
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string Icone { get; set; }
    }
}
