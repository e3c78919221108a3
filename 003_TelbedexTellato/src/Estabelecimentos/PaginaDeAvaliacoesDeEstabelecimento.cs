/*
 * One page of establishment reviews: TotalRegistros is a separate count from Registros, which
 * starts empty; Avaliado is a plain flag.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class PaginaDeAvaliacoesDeEstabelecimento
    {
        public PaginaDeAvaliacoesDeEstabelecimento() => Registros = new List<AvaliacaoEstabelecimento>();

        public int TotalRegistros { get; set; }

        public bool Avaliado { get; set; }

        public List<AvaliacaoEstabelecimento> Registros { get; set; }
    }
}
