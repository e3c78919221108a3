/*
 * Response holding a sequence of Estabelecimento models, each with its own event raised before its
 * favorite flag changes.
 */
using Telbedex.Tellato.Pessoas.Models;
using System.Collections.Generic;

namespace Telbedex.Tellato.Pessoas.DTO
{
    public class PesquisarEstabelecimentosResponse
    {
        public IEnumerable<Estabelecimento> Estabelecimentos { get; set; }
    }
}
