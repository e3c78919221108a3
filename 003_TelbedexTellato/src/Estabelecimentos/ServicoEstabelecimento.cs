/*
 * A service offered by an establishment, with duration in minutes, price type and display flag;
 * discount, current and previous prices are nullable and may be absent.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class ServicoEstabelecimento
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public int IdPrecoTipo { get; set; }

        public string NomePrecoTipo { get; set; }

        public int DuracaoEmMinutos { get; set; }

        public bool ExibePreco { get; set; }

        public int? PercentualDesconto { get; set; }

        public decimal? Preco { get; set; }

        public decimal? PrecoAnterior { get; set; }

        public bool PrecoFixo { get; set; }
    }
}
