/*
 * Phone entry: DDD, Numero and a nullable Id.
 */
namespace Telbedex.Tellato.Usuario
{
    public class Telefone
    {
        public int? Id { get; set; }
        public string DDD { get; set; }
        public string Numero { get; set; }
    }
}
