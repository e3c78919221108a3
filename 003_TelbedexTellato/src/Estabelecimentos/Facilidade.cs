/*
 * Id and description pair naming one facility of an establishment.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class Facilidade
    {
        public int Id { get; set; }

        public string Descricao { get; set; }
    }
}
