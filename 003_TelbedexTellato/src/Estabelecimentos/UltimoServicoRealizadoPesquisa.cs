/*
 * The last service done at an establishment in search results, with its professional and duration.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class UltimoServicoRealizadoPesquisa
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public int IdProfissionalEstabelecimento { get; set; }

        public string NomeProfissional { get; set; }

        public int DuracaoEmMinutos { get; set; }
    }
}
