/*
 * Wraps the fixed category list that ServicoService.ObterTodosOsServicos builds in memory.
 */
using Telbedex.Tellato.Pessoas.Models;
using System.Collections.Generic;

namespace Telbedex.Tellato.Pessoas.DTO
{
    public class ObterTodosOsServicosResponse
    {
        public IEnumerable<ServicoParaBuscaModel> Servicos { get; set; }
    }
}
