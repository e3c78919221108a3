/*
 * One item in a service package: name, quantity and a value kept as text.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class ItemPacoteServicoEstabelecimento
    {
        public string Nome { get; set; }

        public int Quantidade { get; set; }

        public string Valor { get; set; }
    }
}
