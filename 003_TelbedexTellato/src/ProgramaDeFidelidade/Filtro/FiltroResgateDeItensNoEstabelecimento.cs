/*
 * Filter for paging the redeemable items of one establishment; it defaults to page 1 with 10
 * records per page.
 */
namespace Telbedex.Tellato.ProgramaDeFidelidade.Filtro
{
    public class FiltroResgateDeItensNoEstabelecimento
    {
        public FiltroResgateDeItensNoEstabelecimento()
        {
            Pagina = 1;
            QuantidadeDeRegistros = 10;
        }

        public int IdEstabelecimento { get; set; }

        public int Pagina { get; set; }

        public int QuantidadeDeRegistros { get; set; }
    }
}
