/*
 * One page of services, with a total count set separately from the Registros list, which starts
 * empty.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class PaginaDeServicos
    {
        public PaginaDeServicos()
        {
            Registros = new List<ServicoEstabelecimento>();
        }

        public int TotalRegistros { get; set; }

        public List<ServicoEstabelecimento> Registros { get; set; }
    }
}
