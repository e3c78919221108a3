/*
 * Id and name of a service, used as an establishment's last performed service.
 */
namespace Telbedex.Tellato.Pessoas.Models
{
    public class ServicoRealizado
    {
        public int Id { get; set; }

        public string Nome { get; set; }
    }
}
