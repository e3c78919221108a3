/*
 * City record: a numeric Id and a Nome.
 */
namespace Telbedex.Tellato.Ufs
{
    public class Cidade
    {
        public int Id { get; set; }
		public string Nome { get; set; }
    }
}
