/*
 * One page of search results; TotalRegistros is set separately and is not derived from Registros,
 * which starts empty.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class PaginaDeEstabelecimentos
    {
        public PaginaDeEstabelecimentos()
        {
            Registros = new List<EstabelecimentoPesquisa>();
        }

        public int TotalRegistros { get; set; }

        public List<EstabelecimentoPesquisa> Registros { get; set; }
    }
}
