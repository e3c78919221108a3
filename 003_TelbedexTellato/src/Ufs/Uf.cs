/*
 * State record; NomeDeExibicao joins Sigla and Nome, e.g. "SP - São Paulo".
 */
namespace Telbedex.Tellato.Ufs
{
	public class Uf
	{
		public int Id { get; set; }
		public string Nome { get; set; }
		public string Sigla { get; set; }

		public string NomeDeExibicao { get { return Sigla + " - " + Nome; } }
	}
}
